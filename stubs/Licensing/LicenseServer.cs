// Stand-in for the licence server that ALMLLogic asks: a plain stand-in that always refuses.
using System;

namespace Licensing
{
    /// <summary>
    /// Licence server: every check is answered "not licensed".
    /// </summary>
    public static class LicenseServer
    {
        /// <summary>
        /// Asks whether this copy is licensed; the answer is always false.
        /// </summary>
        public static void Check(Action<bool> answer)
        {
            answer(false);
        }
    }
}
