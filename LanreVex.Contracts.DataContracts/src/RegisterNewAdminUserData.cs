/*
 * Admin user creation data: the base type holds the username and the password typed twice, and the
 * full type adds id, names and an active flag.
 */
using FluentValidation.Attributes;
using LanreVex.Contracts.Validation;

namespace LanreVex.Contracts.DataContracts
{
    public class RegisterNewAdminUserData
    {
        public string Username { get; set; }


        public string PlainTextPassword { get; set; }

        public string PlainTextPasswordAgain { get; set; }

    }

    /// <summary>
    /// The FluentValidation Validator attribute binds RegisterNewAdminUserFullDataValidator to this
    /// derived type only; the base type carries no such attribute.
    /// </summary>
    [Validator(typeof(RegisterNewAdminUserFullDataValidator))]
    public class RegisterNewAdminUserFullData : RegisterNewAdminUserData
    { 

        public int ID { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }


        public bool IsActive { get; set; }

    }
}
