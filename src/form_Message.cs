/*
 * A modal message window: MessageText sets the label and OK just closes the window. The exit
 * button also sets _Exit, so after ShowDialog returns it shows which button closed the window; it
 * stays false on any other close.
 */
using System;
using System.Windows.Forms;

namespace WCFServiceSample
{
    public partial class form_Message : Form
    {
        public bool _Exit = false;

        public form_Message()
        {
            InitializeComponent();
        }

        public string MessageText
        {
            get { return lblMessage.Text; }
            set { lblMessage.Text = value; }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            _Exit = true;
            this.Close();
        }
    }
}
