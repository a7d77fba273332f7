using System;
using System.Globalization;
using System.Net;

namespace MelteMex
{
    /// <summary>
    /// Checks of a station's address before it is connected.
    /// </summary>
    public class AuxiliaryFunc
    {
        /// <summary>
        /// True only for a dotted IPv4 address of four decimal parts, each 0 to 255.
        /// </summary>
        public bool IsIpValid(string Ip)
        {
            if (Ip == null)
            {
                return false;
            }
            string[] Parts = Ip.Split('.');
            if (Parts.Length != 4)
            {
                return false;
            }
            foreach (string Part in Parts)
            {
                byte Value;
                if (!byte.TryParse(Part, NumberStyles.None, CultureInfo.InvariantCulture, out Value))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// True for a TCP port from 1 to 65535.
        /// </summary>
        public bool IsPortValid(int Port)
        {
            return Port >= 1 && Port <= IPEndPoint.MaxPort;
        }
    }
}
