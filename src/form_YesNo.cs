namespace WCFServiceSample
{
    // The question window: Yes sets _Exit and closes like the message window's exit button,
    // No closes like its OK button.
    public class form_YesNo : form_Message
    {
        public form_YesNo()
        {
            this.btnExit.Text = "بله";
            this.btnOK.Text = "خیر";
            this.AcceptButton = this.btnExit;
            this.CancelButton = this.btnOK;
            this.Text = "پرسش";
        }
    }
}
