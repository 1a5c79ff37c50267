/*
 * Holds one function privilege, made of acquired, select, update and delete flags and a days
 * count. It converts to and from text of six semicolon-separated parts. Serialize writes each flag
 * as 1 or 0, and the string constructor reads the parts back in the same order.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace LanreVex.WebApi.Contracts
{
    public class PaUserAuthentication
    {
        public string Function { get; set; }
        public bool IsAcquired { get; set; }
        public bool CanSelect { get; set; }
        public bool CanUpdate { get; set; }
        public bool CanDelete { get; set; }
        public int DaysForChange { get; set; }

        
        /// <summary>
        /// Leaves every flag false and DaysForChange at 0; it also lets a serializer create an
        /// instance.
        /// </summary>
        public PaUserAuthentication()
        { }

        
        /// <summary>
        /// Deserialization constructor, counterpart of Serialize()
        /// </summary>
        /// <param name="serialized">Privilege in the form produced by Serialize()</param>
        public PaUserAuthentication(string serialized)
        {
            // Function must not contain ';', because an extra part makes the count check fail on
            // read-back.
            var parts = serialized.Split(';');

            if( parts.Length != 6)
            {
                throw new Exception("Error deserializing privileges");
            }

            Function = parts[0];
            // Only the exact text "1" reads as true; "true", "0" or "" all read as false.
            IsAcquired = parts[1] == "1";
            CanSelect = parts[2] == "1";
            CanUpdate = parts[3] == "1";
            CanDelete = parts[4] == "1";
            // Int32.Parse throws on a last part that is not an integer; "F;1;0;1;0;30" gives
            // DaysForChange 30.
            DaysForChange = Int32.Parse(parts[5]);
        }

        /// <summary>
        /// Example: Function "F" with IsAcquired and CanUpdate true, the others false and
        /// DaysForChange 30 gives "F;1;0;1;0;30".
        /// </summary>
        public string Serialize() => $"{Function};{(IsAcquired ? 1 : 0)};{(CanSelect ? 1 : 0)};{(CanUpdate ? 1 : 0)};{(CanDelete ? 1 : 0)};{DaysForChange}";
        
    }
}
