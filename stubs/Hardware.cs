// Stand-in for the Basic4PPC Hardware library (Hardware.dll): garbage collection, the runtime
// version and "show today screen" (on the desktop: minimise the program's forms). The backlight
// part is a device stand-in: a desktop has no backlight, so it only remembers the state.
using System.Collections.Generic;
using System.Windows.Forms;

namespace System
{
    public class Hardware
    {
        public bool BackLightIsOn { get; private set; }

        public string NetVersion
        {
            get { return Environment.Version.ToString(); }
        }

        public void GCCollect()
        {
            GC.Collect();
        }

        public void ShowTodayScreen()
        {
            var forms = new List<Form>();
            foreach (Form f in Application.OpenForms)
                forms.Add(f);
            foreach (Form f in forms)
                f.WindowState = FormWindowState.Minimized;
        }

        public void BackLightOn()
        {
            BackLightIsOn = true;
        }

        public void BackLightNormal()
        {
            BackLightIsOn = false;
        }
    }
}
