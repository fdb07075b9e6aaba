/*
 * Puts an MdiClient inside a Panel and, on first MdiForm access, creates one Form whose private
 * ctlClient field is set by reflection to that same client.
 */
using System.Reflection;
using System.Windows.Forms;

class MdiClientPanel : Panel
{
    System.Windows.Forms.Form mdiForm;
    MdiClient ctlClient = new MdiClient();

    public MdiClientPanel()
    {
        Controls.Add(ctlClient);
    }

    public System.Windows.Forms.Form MdiForm
    {
        get
        {
            if(mdiForm == null)
            {
                mdiForm = new Form();
                // If Form has no private instance field named ctlClient, GetField returns null and
                // this SetValue call throws.
                typeof(Form).GetField("ctlClient", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(mdiForm, ctlClient);
            }

            return mdiForm;
        }
    }
}
