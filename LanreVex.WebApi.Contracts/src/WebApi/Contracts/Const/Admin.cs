/*
 * Single string constant, compiled into callers because it is const.
 */
using System.ComponentModel.DataAnnotations;

namespace LanreVex.WebApi.Contracts.Const
{
    public class Admin
    {
        public const string Username = "AD";
    }
}
