/*
 * Holds a reference, a name and a duplicate count that may be null; it has no logic.
 */
namespace Common
{
    using System;
    
    public class GetDuplicatePrelists_Result
    {
        public string Reference { get; set; }
        public string Name { get; set; }
        public Nullable<int> DuplicateCount { get; set; }
    }
}
