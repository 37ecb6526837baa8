// Stand-in for the DevExpress editors (not served), built on Windows Forms with only the members
// that xfDownloadProgress and its Designer use.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    /// <summary>A form that takes AppearanceObject.DefaultFont as its font.</summary>
    public class XtraForm : Form
    {
        public XtraForm()
        {
            if (DevExpress.Utils.AppearanceObject.DefaultFont != null)
            {
                Font = DevExpress.Utils.AppearanceObject.DefaultFont;
            }
        }
    }

    /// <summary>A label that sizes itself to its text.</summary>
    public class LabelControl : Label
    {
        public LabelControl()
        {
            AutoSize = true;
        }
    }

    public class ProgressBarControl : ProgressBar
    {
        public ProgressBarControl()
        {
            Properties = new ProgressBarProperties(this);
        }

        public ProgressBarProperties Properties { get; private set; }

        /// <summary>Kept within Minimum and Maximum instead of throwing.</summary>
        public int Position
        {
            get { return Value; }
            set { Value = Math.Max(Minimum, Math.Min(Maximum, value)); }
        }
    }

    public class ProgressBarProperties : ISupportInitialize
    {
        private readonly ProgressBar owner;

        public ProgressBarProperties(ProgressBar owner)
        {
            this.owner = owner;
        }

        public Controls.ProgressViewStyle ProgressViewStyle
        {
            set { owner.Style = value == Controls.ProgressViewStyle.Solid ? ProgressBarStyle.Continuous : ProgressBarStyle.Blocks; }
        }

        /// <summary>
        /// Empty in this stub, so the Designer's BeginInit/EndInit pair changes nothing here,
        /// whereas the DevExpress properties object holds back updates until EndInit.
        /// </summary>
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    /// <summary>A multi-line text box.</summary>
    public class MemoEdit : TextBox
    {
        public MemoEdit()
        {
            Multiline = true;
            ScrollBars = ScrollBars.Vertical;
            Properties = new MemoEditProperties(this);
        }

        public MemoEditProperties Properties { get; private set; }
    }

    public class MemoEditProperties : ISupportInitialize
    {
        private readonly TextBox owner;

        public MemoEditProperties(TextBox owner)
        {
            this.owner = owner;
        }

        public bool ReadOnly
        {
            get { return owner.ReadOnly; }
            set { owner.ReadOnly = value; }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum ProgressViewStyle
    {
        Broken,
        Solid
    }
}
