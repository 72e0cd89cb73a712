/*
 * Carries one text message from license activation or verification events.
 */
using System;

namespace MyRouter.License
{
    public class LicenseArgs : EventArgs
    {
        public string Msg;
        public LicenseArgs(string Msg)
        {
            this.Msg = Msg;
        }
    }
}
