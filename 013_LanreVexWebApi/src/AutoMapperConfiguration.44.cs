using AutoMapper;
using LanreVex.WebApi.Contracts;
using AuMo = LanreVex.WebApiDomain.Models;
using AuWa = LanreVex.WFApi.Contracts;

namespace LanreVex.WebApi
{
    public partial class AutoMapperConfiguration : Profile
    {
        /// <summary>
        /// Each CreateMap registers a map when AutoMapper builds its configuration. Members not
        /// configured here are matched by name.
        /// </summary>
        private void Maps44()
        {
            #region Contracts <-> TpxServ

            // Toward the workflow record, null text fields become empty strings, so it never
            // receives null for them. Port, Timeout and the flags are copied unchanged. In the
            // reverse map only username and password are set explicitly. Other members there are
            // matched by name, with no null replacement, so nulls come back as null.
            CreateMap<PaUserMailData, AuWa.UserMailData>().
                  ForMember(dest => dest.ClassName, opt => opt.MapFrom(s => s.ClassName ?? string.Empty)).
                  ForMember(dest => dest.Server, opt => opt.MapFrom(s => s.Server ?? string.Empty)).
                  ForMember(dest => dest.Service, opt => opt.MapFrom(s => s.Service ?? string.Empty)).
                  ForMember(dest => dest.EmailUsername, opt => opt.MapFrom(s => s.EmailUsername ?? string.Empty)).
                  ForMember(dest => dest.EmailPassword, opt => opt.MapFrom(s => s.EmailPassword ?? string.Empty)).
                  ForMember(dest => dest.UseSSLTLS, opt => opt.MapFrom(s => s.UseSSLTLS ?? string.Empty)).
                  ForMember(dest => dest.UseSSLTLS, opt => opt.MapFrom(s => s.UseSSLTLS ?? string.Empty)).
                  ForMember(dest => dest.OutBox, opt => opt.MapFrom(s => s.OutBox ?? string.Empty)).
                  ForMember(dest => dest.InBox, opt => opt.MapFrom(s => s.InBox ?? string.Empty)).
                  ForMember(dest => dest.Sender, opt => opt.MapFrom(s => s.Sender ?? string.Empty)).
                  ForMember(dest => dest.SenderName, opt => opt.MapFrom(s => s.SenderName ?? string.Empty)).
                  ForMember(dest => dest.Port, opt => opt.MapFrom(s => s.Port)).
                  ForMember(dest => dest.Timeout, opt => opt.MapFrom(s => s.Timeout)).
                  ForMember(dest => dest.UseSASL, opt => opt.MapFrom(s => s.UseSASL)).
                  ForMember(dest => dest.ForceTLS12, opt => opt.MapFrom(s => s.ForceTLS12)).
                  ForMember(dest => dest.UseTLS, opt => opt.MapFrom(s => s.UseTLS)).
                  ForMember(dest => dest.UsePOP3Login, opt => opt.MapFrom(s => s.UsePOP3Login)).
                  ForMember(dest => dest.UseEHLO, opt => opt.MapFrom(s => s.UseEHLO)).
                  ForMember(dest => dest.UseSMTPSend, opt => opt.MapFrom(s => s.UseSMTPSend)).
                  ReverseMap().
                  ForMember(dest => dest.username, opt => opt.MapFrom(s => s.username)).
                  ForMember(dest => dest.password, opt => opt.MapFrom(s => s.password));

            // The database and contract names differ, for example AnInstalment and
            // InstallmentNumber, so every member is mapped by hand. Both directions turn null text
            // into empty strings, so a null AcBank is stored and returned as an empty string.
            // Instalment number, date and amount are copied unchanged.
            CreateMap<AuMo.THeMoveInstPay, PaMoveInstPay>().
                ForMember(dest => dest.InstallmentNumber, opt => opt.MapFrom(s => s.AnInstalment)).
                ForMember(dest => dest.Date, opt => opt.MapFrom(s => s.AdDate)).
                ForMember(dest => dest.Amount, opt => opt.MapFrom(s => s.AnAmount)).
                ForMember(dest => dest.PayMethod, opt => opt.MapFrom(s => s.AcPayMethod ?? string.Empty)).
                ForMember(dest => dest.Number, opt => opt.MapFrom(s => s.AcNumber ?? string.Empty)).
                ForMember(dest => dest.Invoice, opt => opt.MapFrom(s => s.AcInvoice ?? string.Empty)).
                ForMember(dest => dest.Bank, opt => opt.MapFrom(s => s.AcBank ?? string.Empty)).
                ReverseMap().
                ForMember(dest => dest.AnInstalment, opt => opt.MapFrom(s => s.InstallmentNumber)).
                ForMember(dest => dest.AdDate, opt => opt.MapFrom(s => s.Date)).
                ForMember(dest => dest.AnAmount, opt => opt.MapFrom(s => s.Amount)).
                ForMember(dest => dest.AcPayMethod, opt => opt.MapFrom(s => s.PayMethod ?? string.Empty)).
                ForMember(dest => dest.AcNumber, opt => opt.MapFrom(s => s.Number ?? string.Empty)).
                ForMember(dest => dest.AcInvoice, opt => opt.MapFrom(s => s.Invoice ?? string.Empty)).
                ForMember(dest => dest.AcBank, opt => opt.MapFrom(s => s.Bank ?? string.Empty));

            // The parallel currency fields have the same names on both sides. The explicit members
            // only repeat name matching, and the reverse map relies on name matching alone. Nulls
            // are kept as they are.
            CreateMap<AuMo.TPxSetParam, PaTpxParams>().
                ForMember(dest => dest.AcParallelCurr, opt => opt.MapFrom(s => s.AcParallelCurr)).
                ForMember(dest => dest.AcPayMetInParallelCurr, opt => opt.MapFrom(s => s.AcPayMetInParallelCurr)).
                ReverseMap();
            #endregion
            #region Contracts <--> AuMo

            // This map runs one way only, from the database record to DailyWage. Only acName is
            // set explicitly, and other members rely on name matching.
            CreateMap<AuMo.THrSetTrvl, DailyWage>().
                    ForMember(dest => dest.acName, opt => opt.MapFrom(s => s.acName))
                .ForMember(d => d.DailyAllow, o => o.MapFrom(s => s.acDailyAllow));

            // The members have the same names on both sides and have no null replacement. A null
            // reference or date therefore stays null in both directions through ReverseMap.
            CreateMap<AuMo.THeMoveEinvoice, CEInvoiceData>()
                .ForMember(dest => dest.AnQid, opt => opt.MapFrom(s => s.AnQid))
                .ForMember(dest => dest.AnMoveQid, opt => opt.MapFrom(s => s.AnMoveQid))
                .ForMember(dest => dest.AdCndateFrom, opt => opt.MapFrom(s => s.AdCndateFrom))
                .ForMember(dest => dest.AdCndateTo, opt => opt.MapFrom(s => s.AdCndateTo))
                .ForMember(dest => dest.AceInvoiceExportType, opt => opt.MapFrom(s => s.AceInvoiceExportType))
                .ForMember(dest => dest.AcOriginatorDocRef, opt => opt.MapFrom(s => s.AcOriginatorDocRef))
                .ForMember(dest => dest.AcOrderRef, opt => opt.MapFrom(s => s.AcOrderRef))
                .ForMember(dest => dest.AcProjectRef, opt => opt.MapFrom(s => s.AcProjectRef))
                .ForMember(dest => dest.AcContractRef, opt => opt.MapFrom(s => s.AcContractRef))
                .ForMember(dest => dest.AcRotationNumber, opt => opt.MapFrom(s => s.AcRotationNumber))
                .ForMember(dest => dest.AcObjectNo, opt => opt.MapFrom(s => s.AcObjectNo))
                .ForMember(dest => dest.AcBnkAcctNo, opt => opt.MapFrom(s => s.AcBnkAcctNo))
                .ForMember(dest => dest.AcDespatchDocRef, opt => opt.MapFrom(s => s.AcDespatchDocRef))
                .ReverseMap();

            #endregion
        }
    }
}
