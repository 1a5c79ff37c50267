using LanreVex.WebApi.Contracts.v2;
using System;

namespace LanreVex.WebApi.Helpers
{
    public static class SysVersionHelper
    {
        public static SysVersion parseVersion(this string version)
        {
            string[] nums = version.Split(".");
            return new SysVersion()
            {
                Major = nums.Length != 0 ? int.Parse(nums[0]) : 0,
                Minor = nums.Length > 1 ? int.Parse(nums[1]) : 0,
                Build = nums.Length > 2 ? int.Parse(nums[2]) : 0,
                Patch = nums.Length > 3 ? int.Parse(nums[3]) : 0
            };
        }
    }
}
