/*
 * Searches active workers and reads a 13-digit personal identification number. GetUinInfo trims
 * the number and checks it with IsValidUin. Only when it is valid does it fill in the birth date,
 * the country code and the sex flag, read from fixed digit positions. Invalid input returns only
 * the trimmed number and a false flag.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Managers.Interfaces.v2;
using LanreVex.WebApiDomain.Models;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.v2
{
    public class ThrPrsnV2Manager : BaseManager<THrPrsn>, IThrPrsnV2Manager
    {
        public ThrPrsnV2Manager(PantheonDbContext context) : base(context)
        {
        }

        public IQueryable<THrPrsn> GetActiveNoAuth(string search)
        {
            // Matching is case-insensitive on the worker code, name or surname, an empty search
            // matches everyone, and rows without a worker code are skipped; at most 50 rows are
            // returned, ordered by name.
            return Context.THrPrsn
                .Where(x => (string.IsNullOrEmpty(search) || x.AcWorker.ToLower().Contains(search.ToLower()) ||
                x.AcName.ToLower().Contains(search.ToLower()) || x.AcSurname.ToLower().Contains(search.ToLower())) && x.AcActive == "T" && !string.IsNullOrEmpty(x.AcWorker))
                .OrderBy(x => x.AcName)
                .Take(50);
        }

        public PersonUinInfoResponse GetUinInfo(string uin)
        {
            // A null input stays null, and IsValidUin rejects it.
            uin = uin?.Trim();

            var response = new PersonUinInfoResponse
            {
                Uin = uin,
                IsValidUin = IsValidUin(uin)
            };

            if (response.IsValidUin)
            {
                response.Birthday = GetBirthday(uin);
                response.CountryIso = GetCountryIso(uin);
                response.IsFemale = IsFemale(uin);
            }

            return response;
        }

        private bool IsValidUin(string uin)
        {
            // The length and numeric checks come first so the Substring and int.Parse calls below
            // always have enough digit characters.
            if (string.IsNullOrEmpty(uin) || !long.TryParse(uin, out _) || uin.Length != 13)
            {
                return false;
            }

            // The birth date GetBirthday reads from the number must exist.
            var yearLastDigits = int.Parse(uin.Substring(4, 3));
            // Uses the same century rule as GetBirthday, e.g. 3112985 becomes 31121985, so a day
            // such as 31 February fails here.
            if (!DateTime.TryParseExact(uin.Substring(0, 4) + (yearLastDigits <= 99 ? 2000 + yearLastDigits : 1000 + yearLastDigits), "ddMMyyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out _))
            {
                return false;
            }

            // Subtracting '0' turns each character into its digit value.
            List<int> digits = uin.Select(q => q - '0').ToList();
            // Weights 7..2 are applied twice over the first twelve digits, mod 11. The check digit
            // is 11 minus the remainder, or 0 when the remainder is 0 or 1.
            double controlNumber = (7 * (digits[0] + digits[6]) + 6 * (digits[1] + digits[7]) + 5 * (digits[2] + digits[8])
                + 4 * (digits[3] + digits[9]) + 3 * (digits[4] + digits[10]) + 2 * (digits[5] + digits[11])) % 11;

            // A remainder of 4 gives check digit 7, and a remainder of 1 gives 0.
            return (controlNumber > 1 ? 11 - controlNumber : 0) == digits[12];
        }

        private DateTime GetBirthday(string uin)
        {
            var day = int.Parse(uin.Substring(0, 2));
            var month = int.Parse(uin.Substring(2, 2));
            var yearLastDigits = int.Parse(uin.Substring(4, 3));

            // The three year digits 000-099 map to 2000-2099, and others to 1000+, e.g. 985 gives
            // 1985. An impossible day or month is rejected earlier by IsValidUin.
            var year = yearLastDigits >= 0 && yearLastDigits <= 99 ? 2000 + yearLastDigits : 1000 + yearLastDigits;
            return new DateTime(year, month, day);
        }

        private string GetCountryIso(string uin)
        {
            // Reads the two digits after the year; values 00-09, 40 and 60-69 return an empty
            // string.
            var countrySeed = int.Parse(uin.Substring(7, 2));

            if (countrySeed >= 10 && countrySeed <= 19)
            {
                return "BA";
            }
            if (countrySeed >= 20 && countrySeed <= 29)
            {
                return "ME";
            }
            if (countrySeed >= 30 && countrySeed <= 39)
            {
                return "HR";
            }
            if (countrySeed >= 41 && countrySeed <= 49)
            {
                return "MK";
            }
            if (countrySeed >= 50 && countrySeed <= 59)
            {
                return "SI";
            }
            if (countrySeed >= 70 && countrySeed <= 99)
            {
                return "RS";
            }

            return string.Empty;
        }

        private bool IsFemale(string uin)
        {
            // Reads the three digits before the check digit: 500-999 count as female and 000-499
            // do not.
            var femaleSeed = int.Parse(uin.Substring(9, 3));

            return femaleSeed >= 500 && femaleSeed <= 999;
        }
    }
}
