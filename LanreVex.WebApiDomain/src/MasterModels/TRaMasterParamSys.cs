/*
 * Maps a row of the table named by the Table attribute; its snake-case properties become column
 * names unchanged, and MasterContext sets the key, lengths and flag defaults.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace LanreVex.WebApiDomain.MasterModels;

[Table("tRA_MasterParamSys")]
public class TRaMasterParamSys
{
    public int license_id { get; set; }

    public string serial_number { get; set; } = null!;

    public int site_id { get; set; }

    public string reg_user { get; set; } = null!;

    public int quantity { get; set; }

    public string type { get; set; } = null!;

    public DateTime date { get; set; }

    public DateTime expiration_date { get; set; }

    public string license_key { get; set; } = null!;

    public string is_enabled { get; set; } = null!;

    public int change_type { get; set; }

    public string is_blocked { get; set; } = null!;
}
