/*
 * Starts on the connection form. SwitchForm repoints MainForm before closing the old form, so
 * closing it does not end the application.
 */
using System.Windows.Forms;

namespace V640UtilityTool
{
    public class DevAppContext : ApplicationContext
    {
        public DevAppContext()
        {
            MainForm = new FrmConnect(this);
        }

        public void SwitchForm(Form next)
        {
            Form OldForm = MainForm;
            MainForm = next;
            OldForm.Close();
            next.Show();
        }
    }
}
