/*
 * A Windows Forms dialog that implements ILicenseForm and declares a picture box, a serial-number
 * text box, a label and buy, evaluate and register buttons. The static constructor runs
 * b.Bootstrap.Initialize before the type is first used. The instance constructor sets nothing up
 * and does not call InitializeComponent. The ILicenseForm message-box properties keep no state:
 * each setter drops its value, and each getter returns null or Color.Empty.
 */
using System;
using System.ComponentModel;
using System.Data.SQLite;
using System.Drawing;
using System.Windows.Forms;
using System.Security.Principal;
using System.Data.OleDb;
using Microsoft.Win32;
using System.Management;
using Workspace;


namespace ELLEVIK.ExamBox
{
    public class Reg : Form, ILicenseForm
    {

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The runtime calls a static constructor at most once per application domain, before the
        /// first instance is created or any static member is reached.
        /// </summary>
        static Reg()
        {
            b.Bootstrap.Initialize();
        }

        public Reg()
        {

        }

        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Button btnBuyNow;
        private System.Windows.Forms.Button btnEvaluate;
        private System.Windows.Forms.Label lblReg;
        private System.Windows.Forms.TextBox tbxSN;
        private System.Windows.Forms.Button btnRegister;
        #region Message

        public string MessageBoxText
        {
            get
            {
                return null;
            }
            set
            {
            }
        }

        private void btnBuyNow_Click(object sender, EventArgs e)
        {

        }

        private void btnEvaluate_Click(object sender, EventArgs e)
        {

        }
        #endregion
        private void Reg_Load(object sender, EventArgs e)
        {
        }
        #region ILicenseForm Members

        public string MessageBoxCaption
        {
            get
            {
                return null;
            }
            set
            {
            }
        }

        /// <summary>
        /// Color.Empty has IsEmpty true and all channels zero, so callers can tell it apart from a
        /// chosen colour such as Color.Black.
        /// </summary>
        public Color MessageBoxGradientBegin
        {
            get
            {
                return Color.Empty;
            }
            set
            {
            }
        }

        public Color MessageBoxGradientEnd
        {
            get
            {
                return Color.Empty;
            }
            set
            {
            }
        }
        #endregion

        private void btnRegister_Click(object sender, EventArgs e)
        {

        }

        protected override void Dispose(bool disposing)
        {

        }

        private void InitializeComponent()
        {

        }
    }
}
