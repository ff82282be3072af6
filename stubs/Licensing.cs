// Stand-in for the licensing component: its licence provider (x.LicenseKeyProvider) and the form
// interface that the registration dialog implements (Workspace.ILicenseForm). The provider grants
// no licence, ever, so LicenseManager.Validate throws LicenseException and the main window stays
// closed.
using System;
using System.ComponentModel;
using System.Drawing;

namespace x
{
    public class LicenseKeyProvider : LicenseProvider
    {
        public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
        {
            return null;
        }
    }
}

namespace Workspace
{
    public interface ILicenseForm
    {
        string MessageBoxText { get; set; }

        string MessageBoxCaption { get; set; }

        Color MessageBoxGradientBegin { get; set; }

        Color MessageBoxGradientEnd { get; set; }
    }
}
