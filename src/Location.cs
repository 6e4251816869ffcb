using System.Collections.Generic;

namespace Common
{
    /// <summary>
    /// the coordinates of addresses for the use of the routing system.
    /// </summary>
    public class Location
    {
        public Location()
        {
            this.DriverLogs = new HashSet<DriverLog>();
        }
    
        public int LocationId { get; set; }
        public string Address { get; set; }
        /// <summary>
        /// Coordinates are doubles. Compare them with a tolerance rather than ==, since equal
        /// points can differ in the last bits.
        /// </summary>
        public double Lat { get; set; }
        public double Lng { get; set; }
    
        public virtual ICollection<DriverLog> DriverLogs { get; set; }
    }
}
