using System.Windows.Forms;

namespace PrayerTimes
{
    public partial class frmCustomize : System.Windows.Forms.Form
    {
        

        
    }
}
