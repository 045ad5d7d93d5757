// Stand-in for the SimpleWifi library (not served by the package registry here). It stands for a
// Wi-Fi device: this machine has none, so Wifi finds no access point and nothing is connected.
using System.Collections.Generic;

namespace SimpleWifi
{
    public class Wifi
    {
        public List<AccessPoint> GetAccessPoints()
        {
            return new List<AccessPoint>();
        }
    }

    public class AccessPoint
    {
        public string Name { get; set; }

        public bool Connect(AuthRequest request)
        {
            return false;
        }
    }

    public class AuthRequest
    {
        public AuthRequest(AccessPoint accessPoint)
        {
            AccessPoint = accessPoint;
        }

        public AccessPoint AccessPoint { get; }

        public string Password { get; set; }
    }
}
