/*
 * Carries a server's site details as settable properties with no logic: building, floor and room
 * counts, country, city and address. It also holds the last backup and discovery times, the
 * virtual path, the WAN name and the version.
 */
using System;

namespace DashboardServer.Web.DataObjects
{
    public class ServerParams
    {
        public int NumOfBuilding { get; set; }
        public int NumOfFloors { get; set; }
        public int NumOfRooms { get; set; }
        public string Country { get; set; }
        public string City { get; set; }
        public string Address { get; set; }
        public DateTime LastDbBackup { get; set; }
        public DateTime LastDiscovery { get; set; }
        public string VirtualPath { get; set; }
        public string ServerWanName { get; set; }
        public string Version { get; set; }
    }
}
