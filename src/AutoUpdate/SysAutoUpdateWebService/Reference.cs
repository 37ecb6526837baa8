namespace AutoUpdate.SysAutoUpdateWebService {
    using System;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;


    /// <summary>
    /// Client proxy of the update server's SOAP service (document/literal); only the operation the
    /// updater calls.
    /// </summary>
    [System.Web.Services.WebServiceBindingAttribute(Name="WSSysAutoUpdateServiceBeanPortBinding", Namespace="http://service.autoupdate/")]
    public partial class WSSysAutoUpdateServiceBeanService : System.Web.Services.Protocols.SoapHttpClientProtocol {

        /// <summary>
        /// Literal use with Bare style sends the argument itself as the only body element, named by
        /// its XmlElement attribute, with no wrapper around it. The empty Action sends an empty
        /// SOAPAction header.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("getBatchSysAutoUpdateResponse", Namespace="http://service.autoupdate/")]
        public getBatchSysAutoUpdateResponse getBatchSysAutoUpdate([System.Xml.Serialization.XmlElementAttribute("getBatchSysAutoUpdate", Namespace="http://service.autoupdate/")] getBatchSysAutoUpdate getBatchSysAutoUpdate1) {
            // Invoke looks up this method's serialization metadata by the name given, so the
            // string must stay equal to the C# method name; results[0] is the deserialized return
            // value.
            object[] results = this.Invoke("getBatchSysAutoUpdate", new object[] {
                        getBatchSysAutoUpdate1});
            return ((getBatchSysAutoUpdateResponse)(results[0]));
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://service.autoupdate/")]
    public partial class getBatchSysAutoUpdate {

        private clientInfo arg0Field;

        /// <summary>
        /// An array under XmlElement is written flat, as one arg1 element per record with no
        /// wrapping element, so a null or empty array sends no arg1 at all.
        /// </summary>
        private sysAutoUpdateVo[] arg1Field;

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public clientInfo arg0 {
            get {
                return this.arg0Field;
            }
            set {
                this.arg0Field = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("arg1", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public sysAutoUpdateVo[] arg1 {
            get {
                return this.arg1Field;
            }
            set {
                this.arg1Field = value;
            }
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://service.autoupdate/")]
    public partial class clientInfo {

        /// <summary>
        /// This is a value type with no Specified flag, so it is always written, as 0 when never
        /// set.
        /// </summary>
        private int clientRevisionField;

        private string domainCodeField;

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int clientRevision {
            get {
                return this.clientRevisionField;
            }
            set {
                this.clientRevisionField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string domainCode {
            get {
                return this.domainCodeField;
            }
            set {
                this.domainCodeField = value;
            }
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://service.autoupdate/")]
    public partial class sysAutoUpdateVo {

        private string downAddressField;

        private string filePathField;

        private long fileSizeField;

        /// <summary>
        /// XmlSerializer pairs this flag with fileSize by name: fileSize is written only while the
        /// flag is true, and reading a reply that has a fileSize element sets it to true.
        /// </summary>
        private bool fileSizeFieldSpecified;

        private operateType operateField;

        /// <summary>
        /// The same pairing applies to operate. Example: a record with operate = DELETE but this
        /// flag false goes out with no operate element, and the receiver reads the default NONE.
        /// </summary>
        private bool operateFieldSpecified;

        /// <summary>
        /// A free string kept apart from the operate enum; the code shown here puts NEW, DELETE or
        /// Success in it.
        /// </summary>
        private string operationTypeField;

        /// <summary>
        /// UpdateServer.Answer fills this with the lowercase hex MD5 of the zip it serves for the
        /// file, and compares the client's value against it.
        /// </summary>
        private string udf1Field;

        private string updateDescField;

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string downAddress {
            get {
                return this.downAddressField;
            }
            set {
                this.downAddressField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string filePath {
            get {
                return this.filePathField;
            }
            set {
                this.filePathField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long fileSize {
            get {
                return this.fileSizeField;
            }
            set {
                this.fileSizeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool fileSizeSpecified {
            get {
                return this.fileSizeFieldSpecified;
            }
            set {
                this.fileSizeFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public operateType operate {
            get {
                return this.operateField;
            }
            set {
                this.operateField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool operateSpecified {
            get {
                return this.operateFieldSpecified;
            }
            set {
                this.operateFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string operationType {
            get {
                return this.operationTypeField;
            }
            set {
                this.operationTypeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string udf1 {
            get {
                return this.udf1Field;
            }
            set {
                this.udf1Field = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string updateDesc {
            get {
                return this.updateDescField;
            }
            set {
                this.updateDescField = value;
            }
        }
    }

    /// <summary>
    /// XmlSerializer writes these by member name, not by number, so renaming one changes the wire
    /// text. A name in a reply that is not listed here makes deserialization throw.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://service.autoupdate/")]
    public enum operateType {

        NONE,

        NEW,

        UPDATE,

        DELETE,

        SEARCH,
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://service.autoupdate/")]
    public partial class getBatchSysAutoUpdateResponse {

        private sysAutoUpdateResult returnField;

        /// <summary>
        /// The @ lets the C# keyword serve as the property name, which gives the element name
        /// return.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public sysAutoUpdateResult @return {
            get {
                return this.returnField;
            }
            set {
                this.returnField = value;
            }
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://service.autoupdate/")]
    public partial class sysAutoUpdateResult {

        private bool successField;

        private string udf3Field;

        private sysAutoUpdateVo[] voListField;

        /// <summary>
        /// There is no Specified flag, so a reply that lacks this element reads as false.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool success {
            get {
                return this.successField;
            }
            set {
                this.successField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string udf3 {
            get {
                return this.udf3Field;
            }
            set {
                this.udf3Field = value;
            }
        }

        /// <summary>
        /// Read flat from repeated voList elements; a reply with none leaves the array null rather
        /// than empty, so check for null before iterating.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("voList", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public sysAutoUpdateVo[] voList {
            get {
                return this.voListField;
            }
            set {
                this.voListField = value;
            }
        }
    }
}
