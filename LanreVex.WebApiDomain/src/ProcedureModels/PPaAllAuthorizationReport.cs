/*
 * Maps each row of a keyless result to one object, binding every property to a column by the name
 * in its Column attribute. The bool, int and short properties are non-nullable, so EF Core cannot
 * materialize a NULL in any of those columns. AdTimeChg is the only nullable value-typed property.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace LanreVex.WebApiDomain.ProcedureModels
{
    /// <summary>
    /// Being keyless, these rows can be queried but not inserted, updated or deleted through the
    /// context.
    /// </summary>
    [Keyless]
    public class PPaAllAuthorizationReport
    {
        /// <summary>
        /// The type is keyless, so EF Core does not track its rows. A result with repeated
        /// functions at different levels keeps one object per row.
        /// </summary>
        [Column("acFunction")]
        public string AcFunction { get; set; }

        [Column("level")]
        public int Level { get; set; }

        [Column("entity_name")]
        public string EntityName { get; set; }

        [Column("acUserFunc")]
        public string AcUserFunc { get; set; }

        [Column("acLicences")]
        public string AcLicences { get; set; }

        [Column("anIsAcquired")]
        public bool AnIsAcquired { get; set; }

        [Column("anIsInherited")]
        public bool AnIsInherited { get; set; }

        [Column("principal_id")]
        public int PrincipalId { get; set; }

        /// <summary>
        /// The attribute string, not the property name, fixes the mapping, so this property reads
        /// anPermissionSelect whatever the property is called.
        /// </summary>
        [Column("anPermissionSelect")]
        public bool AnPermisssionSelect { get; set; }

        [Column("anPermissionUpdate")]
        public bool AnPermissionUpdate { get; set; }

        [Column("anPermissionDelete")]
        public bool AnPermissionDelete { get; set; }

        /// <summary>
        /// A short holds -32768 to 32767, so the column must come back as a 16-bit integer to fit.
        /// </summary>
        [Column("anPermissionUpdatePeriod")]
        public short AnPermissionUpdatePeriod { get; set; }

        [Column("adTimeChg")]
        public DateTime? AdTimeChg { get; set; }

        [Column("acUserId")]
        public string AcUserId { get; set; }
    }

}
