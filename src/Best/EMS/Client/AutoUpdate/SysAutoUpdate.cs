/*
 * Carries one auto-update record in the property shape XmlSerializer expects. Each optional
 * value-type member X has a bool XSpecified companion, and XmlSerializer writes X only while that
 * flag is true and sets the flag when X is read back. The setters for domainId, id, statusId,
 * updatorId, updateSiteId, updatedTime and operate keep their flag in step with the value, while
 * the remaining flags must be set by the caller. String setters normalize their input: reMark maps
 * null to empty text, and the udf fields trim whitespace.
 */
namespace Best.EMS.Client.AutoUpdate {
    using System;
    using System.Xml.Serialization;


    [Serializable()]
    public class SysAutoUpdate {

        /// <summary>
        /// The backing fields declared up to updateDescField belong to the properties near the end
        /// of the class, checkId through updateDesc.
        /// </summary>
        private long checkIdField;

        private bool checkIdFieldSpecified;

        private string downAddressField;

        private string filePathField;

        private long fileSizeField;

        private bool fileSizeFieldSpecified;

        private System.DateTime lastDateTimeField;

        private bool lastDateTimeFieldSpecified;

        private string operationTypeField;

        private string updateDescField;

        /// <summary>
        /// Setting this value leaves createdTimeSpecified unchanged, so createdTime is omitted from
        /// serialized output unless that flag is also set. The updatedTime setter reads createdTime
        /// when it is given DateTime.MinValue, so assign createdTime first.
        /// </summary>
        public System.DateTime createdTime {
            get {
                return this.createdTimeField;
            }
            set {
                this.createdTimeField = value;
            }
        }

        private System.DateTime createdTimeField;

        public bool createdTimeSpecified {
            get {
                return this.createdTimeFieldSpecified;
            }
            set {
                this.createdTimeFieldSpecified = value;
            }
        }

        private bool createdTimeFieldSpecified;

        /// <summary>
        /// Unlike updatorId, this setter leaves creatorIdSpecified for the caller to manage.
        /// </summary>
        public long creatorId {
            get {
                return this.creatorIdField;
            }
            set {
                this.creatorIdField = value;
            }
        }

        private long creatorIdField;

        public bool creatorIdSpecified {
            get {
                return this.creatorIdFieldSpecified;
            }
            set {
                this.creatorIdFieldSpecified = value;
            }
        }

        private bool creatorIdFieldSpecified;

        public string creatorName {
            get {
                return this.creatorNameField;
            }
            set {
                this.creatorNameField = value;
            }
        }

        private string creatorNameField;

        public long domainId {
            get {
                return this.domainIdField;
            }
            set {
                this.domainIdField = value;
                // Zero counts as unset. For example, setting 42 turns the flag on, and setting 0
                // afterwards turns it off again, so a zero domainId is not serialized.
                domainIdSpecified = (value == 0) ? false : true;
            }
        }



        private long domainIdField;

        /// <summary>
        /// Writes the flag directly, so it can override whatever the domainId setter chose.
        /// </summary>
        public bool domainIdSpecified {
            get {
                return this.domainIdFieldSpecified;
            }
            set {
                this.domainIdFieldSpecified = value;
            }
        }

        private bool domainIdFieldSpecified;

        public string domainName {
            get {
                return this.domainNameField;
            }
            set {
                this.domainNameField = value;
            }
        }

        private string domainNameField;

        public long id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
                // Follows the same rule as domainId: a zero id clears idSpecified and any other
                // value sets it.
                idSpecified = (value == 0) ? false : true;
            }
        }

        

        private long idField;

        public bool idSpecified {
            get {
                return this.idFieldSpecified;
            }
            set {
                this.idFieldSpecified = value;
            }
        }

        private bool idFieldSpecified;

        /// <summary>
        /// Has no Specified companion, so XmlSerializer always writes it, including when the value
        /// is 0.
        /// </summary>
        public long lockVersion {
            get {
                return this.lockVersionField;
            }
            set {
                this.lockVersionField = value;
            }
        }

        private long lockVersionField;

        public bool operateSpecified {
            get {
                return this.operateFieldSpecified;
            }
            set {
                this.operateFieldSpecified = value;
            }
        }

        private bool operateFieldSpecified;

        public operateType operate {
            get {
                return this.operateField;
            }
            set {
                this.operateField = value;
                // Unlike the id-style setters, this marks the value specified on every assignment,
                // including NONE.
                this.operateFieldSpecified = true;
            }
        }

        private operateType operateField;

        /// <summary>
        /// XmlSerializer writes enum values by member name. NONE is the default value of an
        /// unassigned operateField.
        /// </summary>
        public enum operateType {

            NONE,

            NEW,

            UPDATE,

            DELETE,

            SEARCH,
        }


        /// <summary>
        /// Has no Specified flag. A null array is left out of serialized output.
        /// </summary>
        public string[] operations {
            get {
                return this.operationsField;
            }
            set {
                this.operationsField = value;
            }
        }

        private string[] operationsField;

        public string reMark {
            get {
                // Only the initial unset state can be null here, because the setter stores an
                // empty string in place of null.
                if (this.reMarkField == null)
                    return "";

                // Each {@#$} marker in the stored text is returned as CRLF. For example, a stored
                // "a{@#$}b" reads back as "a\r\nb". XmlSerializer reads through this getter, so
                // serialized output contains CRLF rather than the marker.
                return this.reMarkField.Replace("{@#$}", "\r\n");
            }
            set {
                // The setter does not convert CRLF back into the marker, so text set with real
                // line breaks is kept as it is.
                this.reMarkField = value ?? "";
            }
        }

        private string reMarkField;

        public string statusCode {
            get {
                return this.statusCodeField;
            }
            set {
                this.statusCodeField = value;
            }
        }

        private string statusCodeField;

        public long statusId {
            get {
                return this.statusIdField;
            }
            set {
                this.statusIdField = value;
                // Zero clears statusIdSpecified and any other value sets it, the same rule as id.
                this.statusIdFieldSpecified = (value == 0) ? false : true;
            }
        }

        private long statusIdField;

        public bool statusIdSpecified {
            get {
                return this.statusIdFieldSpecified;
            }
            set {
                this.statusIdFieldSpecified = value;
            }
        }

        private bool statusIdFieldSpecified;

        public string statusName {
            get {
                return this.statusNameField;
            }
            set {
                this.statusNameField = value;
            }
        }

        private string statusNameField;

        /// <summary>
        /// Trims whitespace when the value is set and again when it is read. Null stays null, so "
        /// x " is stored as "x" and "   " becomes an empty string. The same behavior applies to
        /// udf2 through udf8.
        /// </summary>
        public string udf1 {
            get {
                if (this.udf1Field != null)
                    return this.udf1Field.Trim();
                return null;
            }
            set {
                this.udf1Field = value == null ? null : value.Trim();
            }
        }

        private string udf1Field;

        public string udf2 {
            get {
                if (this.udf2Field != null)
                    return this.udf2Field.Trim();
                return null;
            }
            set {
                this.udf2Field = value == null ? null : value.Trim();
            }
        }

        private string udf2Field;

        public string udf3 {
            get {
                if (this.udf3Field != null)
                    return this.udf3Field.Trim();
                return null;
            }
            set {
                this.udf3Field = value == null ? null : value.Trim();
            }
        }

        private string udf3Field;

        public string udf4 {
            get {
                if (this.udf4Field != null)
                    return this.udf4Field.Trim();
                return null;
            }
            set {
                this.udf4Field = value == null ? null : value.Trim();
            }
        }

        private string udf4Field;

        public string udf5 {
            get {
                if (this.udf5Field != null)
                    return this.udf5Field.Trim();
                return null;
            }
            set {
                this.udf5Field = value == null ? null : value.Trim();
            }
        }

        private string udf5Field;

        public string udf6 {
            get {
                if (this.udf6Field != null)
                    return this.udf6Field.Trim();
                return null;
            }
            set {
                this.udf6Field = value == null ? null : value.Trim();
            }
        }

        private string udf6Field;

        public string udf7 {
            get {
                if (this.udf7Field != null)
                    return this.udf7Field.Trim();
                return null;
            }
            set {
                this.udf7Field = value == null ? null : value.Trim();
            }
        }

        private string udf7Field;

        public string udf8 {
            get {
                if (this.udf8Field != null)
                    return this.udf8Field.Trim();
                return null;
            }
            set {
                this.udf8Field = value == null ? null : value.Trim();
            }
        }

        private string udf8Field;

        public System.DateTime updatedTime {
            get {
                return this.updatedTimeField;
            }
            set {
                // DateTime.MinValue, the default DateTime, clears the flag, and any other value
                // sets it.
                updatedTimeFieldSpecified =  (value == System.DateTime.MinValue)?false:true;
                // On MinValue this stores createdTime as it is at this moment, so later changes to
                // createdTime are not reflected. For example, with createdTime at 10:00, assigning
                // MinValue makes updatedTime read 10:00 while updatedTimeSpecified is false, so
                // the value is not serialized.
                this.updatedTimeField = value == System.DateTime.MinValue ? createdTime : value;
            }
        }

        

        private System.DateTime updatedTimeField;

        public bool updatedTimeSpecified {
            get {
                return this.updatedTimeFieldSpecified;
            }
            set {
                this.updatedTimeFieldSpecified = value;
            }
        }

        private bool updatedTimeFieldSpecified;

        public long updatorId {
            get {
                return this.updatorIdField;
            }
            set {
                this.updatorIdField = value;
                // Zero clears updatorIdSpecified and any other value sets it.
                updatorIdFieldSpecified = (value == 0) ? false : true;
            }
        }

        private long updatorIdField;

        public bool updatorIdSpecified {
            get {
                return this.updatorIdFieldSpecified;
            }
            set {
                this.updatorIdFieldSpecified = value;
            }
        }

        private bool updatorIdFieldSpecified;

        public string updatorName {
            get {
                return this.updatorNameField;
            }
            set {
                this.updatorNameField = value;
            }
        }

        private string updatorNameField;

        public long updateSiteId {
            get {
                return this.updateSiteIdField;
            }
            set {
                this.updateSiteIdField = value;
                // Zero clears updateSiteIdSpecified and any other value sets it.
                updateSiteIdSpecified = (value == 0) ? false : true;
            }
        }

        private long updateSiteIdField;

        public bool updateSiteIdSpecified {
            get {
                return this.updateSiteIdFieldSpecified;
            }
            set {
                this.updateSiteIdFieldSpecified = value;
            }
        }

        private bool updateSiteIdFieldSpecified;

        public string updateSiteName {
            get {
                return this.updateSiteNameField;
            }
            set {
                this.updateSiteNameField = value;
            }
        }

        private string updateSiteNameField;

        /// <summary>
        /// Setting this leaves checkIdSpecified unchanged, so a nonzero checkId is omitted from
        /// serialized output until the caller sets that flag.
        /// </summary>
        public long checkId {
            get {
                return this.checkIdField;
            }
            set {
                this.checkIdField = value;
            }
        }

        public bool checkIdSpecified {
            get {
                return this.checkIdFieldSpecified;
            }
            set {
                this.checkIdFieldSpecified = value;
            }
        }

        /// <summary>
        /// Has no Specified companion. A null address is simply left out of serialized output.
        /// </summary>
        public string downAddress {
            get {
                return this.downAddressField;
            }
            set {
                this.downAddressField = value;
            }
        }

       

        public string filePath {
            get {
                return this.filePathField;
            }
            set {
                this.filePathField = value;
            }
        }

        /// <summary>
        /// Like checkId, this is not linked to its flag, so fileSizeSpecified must be set for the
        /// size to be written.
        /// </summary>
        public long fileSize {
            get {
                return this.fileSizeField;
            }
            set {
                this.fileSizeField = value;
            }
        }

        public bool fileSizeSpecified {
            get {
                return this.fileSizeFieldSpecified;
            }
            set {
                this.fileSizeFieldSpecified = value;
            }
        }

        /// <summary>
        /// Even a real timestamp is omitted from serialized output unless lastDateTimeSpecified is
        /// set, because this setter does not touch the flag.
        /// </summary>
        public System.DateTime lastDateTime {
            get {
                return this.lastDateTimeField;
            }
            set {
                this.lastDateTimeField = value;
            }
        }

       

        public bool lastDateTimeSpecified {
            get {
                return this.lastDateTimeFieldSpecified;
            }
            set {
                this.lastDateTimeFieldSpecified = value;
            }
        }

        /// <summary>
        /// A free-text string that is separate from the operate enum and its flag. No check keeps
        /// the two consistent.
        /// </summary>
        public string operationType {
            get {
                return this.operationTypeField;
            }
            set {
                this.operationTypeField = value;
            }
        }

        public string updateDesc {
            get {
                return this.updateDescField;
            }
            set {
                this.updateDescField = value;
            }
        }
    }
}
