/*
 * Empty event arguments for AdReady that carry no data.
 */
using System;

namespace AdTest
{
    public class AdReadyArgs : EventArgs
    {
        public AdReadyArgs()
        {
        }
    }
}
