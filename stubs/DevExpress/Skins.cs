// Stand-in for the DevExpress skins and look-and-feel (not served): the calls Main makes, with no
// skins behind them. The default font is taken by the stand-in XtraForm.
using System.Drawing;

namespace DevExpress.UserSkins
{
    public static class BonusSkins
    {
        public static void Register()
        {
        }
    }

    public static class OfficeSkins
    {
        public static void Register()
        {
        }
    }
}

namespace DevExpress.Skins
{
    public static class SkinManager
    {
        public static void EnableFormSkins()
        {
        }
    }
}

namespace DevExpress.LookAndFeel
{
    public class UserLookAndFeel
    {
        public static readonly UserLookAndFeel Default = new UserLookAndFeel();

        public void SetSkinStyle(string skinName)
        {
        }
    }
}

namespace DevExpress.Utils
{
    public static class AppearanceObject
    {
        public static Font DefaultFont { get; set; }
    }
}
