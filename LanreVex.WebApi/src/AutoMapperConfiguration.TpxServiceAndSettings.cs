using AutoMapper;
using LanreVex.WebApi.Helpers;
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
        partial void MapTpxServiceAndSettings()
        {
            #region Contracts <-> TpxServ

            // Toward the workflow record, null text fields become empty strings, so it never
            // receives null for them. Port, Timeout and the flags are copied unchanged. In the
            // reverse map only username and password are set explicitly. Other members there are
            // matched by name, with no null replacement, so nulls come back as null.
            CreateMap<PaUserMailData, AuWa.UserMailData>().
                  ForMember(dest => dest.className, opt => opt.MapFrom(s => s.ClassName ?? string.Empty)).
                  ForMember(dest => dest.server, opt => opt.MapFrom(s => s.Server ?? string.Empty)).
                  ForMember(dest => dest.service, opt => opt.MapFrom(s => s.Service ?? string.Empty)).
                  ForMember(dest => dest.username, opt => opt.MapFrom(s => s.EmailUsername ?? string.Empty)).
                  ForMember(dest => dest.password, opt => opt.MapFrom(s => s.EmailPassword ?? string.Empty)).
                  ForMember(dest => dest.useSSLTLS, opt => opt.MapFrom(s => s.UseSSLTLS ?? string.Empty)).
                  ForMember(dest => dest.useSSLTLS, opt => opt.MapFrom(s => s.UseSSLTLS ?? string.Empty)).
                  ForMember(dest => dest.outBox, opt => opt.MapFrom(s => s.OutBox ?? string.Empty)).
                  ForMember(dest => dest.inBox, opt => opt.MapFrom(s => s.InBox ?? string.Empty)).
                  ForMember(dest => dest.sender, opt => opt.MapFrom(s => s.Sender ?? string.Empty)).
                  ForMember(dest => dest.senderName, opt => opt.MapFrom(s => s.SenderName ?? string.Empty)).
                  ForMember(dest => dest.port, opt => opt.MapFrom(s => s.Port)).
                  ForMember(dest => dest.timeout, opt => opt.MapFrom(s => s.Timeout)).
                  ForMember(dest => dest.useSASL, opt => opt.MapFrom(s => s.UseSASL)).
                  ForMember(dest => dest.forceTLS12, opt => opt.MapFrom(s => s.ForceTLS12)).
                  ForMember(dest => dest.useTLS, opt => opt.MapFrom(s => s.UseTLS)).
                  ForMember(dest => dest.usePOP3Login, opt => opt.MapFrom(s => s.UsePOP3Login)).
                  ForMember(dest => dest.useEHLO, opt => opt.MapFrom(s => s.UseEHLO)).
                  ForMember(dest => dest.useSMTPSend, opt => opt.MapFrom(s => s.UseSMTPSend)).
                  ReverseMap().
                  ForMember(dest => dest.EmailUsername, opt => opt.MapFrom(s => s.username)).
                  ForMember(dest => dest.EmailPassword, opt => opt.MapFrom(s => s.password));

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

            // The explicit members pair the parallel currency columns with the contract names, and
            // ReverseMap inverts them. Nulls are kept as they are.
            CreateMap<AuMo.TPxSetParam, PaTpxParams>().
                ForMember(dest => dest.ParallelCurrency, opt => opt.MapFrom(s => s.AcParallelCurr)).
                ForMember(dest => dest.ParallelPaymentMethod, opt => opt.MapFrom(s => s.AcPayMetInParallelCurr)).
                ReverseMap();

            CreateMap<PreparePantheonModel, AuWa.PreparePantheonRequest>();

            CreateMap<LogModel, LogModelOut>();
            #endregion
            #region Contracts <--> AuMo

            // This map runs one way only, from the database record to DailyWage. Only acName is
            // set explicitly (as Name), and other members rely on name matching.
            CreateMap<AuMo.THrSetTrvl, DailyWage>().
                    ForMember(dest => dest.Name, opt => opt.MapFrom(s => s.acName))
                .ForMember(d => d.DailyAllow, o => o.MapFrom(s => s.acDailyAllow))
                .IgnoreAllNonExisting();

            // Each column is paired with its contract name, with no null replacement. A null
            // reference or date therefore stays null in both directions through ReverseMap.
            CreateMap<AuMo.THeMoveEinvoice, CEInvoiceData>()
                .ForMember(dest => dest.QId, opt => opt.MapFrom(s => s.AnQid))
                .ForMember(dest => dest.MoveQId, opt => opt.MapFrom(s => s.AnMoveQid))
                .ForMember(dest => dest.CNDateFrom, opt => opt.MapFrom(s => s.AdCndateFrom))
                .ForMember(dest => dest.CNDateTo, opt => opt.MapFrom(s => s.AdCndateTo))
                .ForMember(dest => dest.EInvoiceExportType, opt => opt.MapFrom(s => s.AceInvoiceExportType))
                .ForMember(dest => dest.OriginatorDocRef, opt => opt.MapFrom(s => s.AcOriginatorDocRef))
                .ForMember(dest => dest.OrderRef, opt => opt.MapFrom(s => s.AcOrderRef))
                .ForMember(dest => dest.ProjectRef, opt => opt.MapFrom(s => s.AcProjectRef))
                .ForMember(dest => dest.ContractRef, opt => opt.MapFrom(s => s.AcContractRef))
                .ForMember(dest => dest.RotationNumber, opt => opt.MapFrom(s => s.AcRotationNumber))
                .ForMember(dest => dest.ObjectNo, opt => opt.MapFrom(s => s.AcObjectNo))
                .ForMember(dest => dest.BnkAcctNo, opt => opt.MapFrom(s => s.AcBnkAcctNo))
                .ForMember(dest => dest.DespatchDocRef, opt => opt.MapFrom(s => s.AcDespatchDocRef))
                .ReverseMap();

            CreateMap<AuMo.TPaSetFiscalCounter, FiscalCounterModel>()
                .ForMember(dest => dest.Year, opt => opt.MapFrom(s => s.AnYear))
                .ForMember(dest => dest.Type, opt => opt.MapFrom(s => s.AnType))
                .ForMember(dest => dest.StartFrom, opt => opt.MapFrom(s => s.AnStartFrom))
                .ReverseMap();

            // The settings are saved by name and document type (SettingsController), so the row's
            // id stays as stored when a setting is written onto it.
            CreateMap<AuMo.TRwComConfiguration, SELTATIXSetting>()
                .ForMember(dest => dest.ConfigurationId, opt => opt.MapFrom(s => s.anConfiguration_id))
                .ForMember(dest => dest.DocType, opt => opt.MapFrom(s => s.acDocType))
                .ForMember(dest => dest.Name, opt => opt.MapFrom(s => s.acName))
                .ForMember(dest => dest.TextValue, opt => opt.MapFrom(s => s.acText_value))
                .ForMember(dest => dest.VersionUts, opt => opt.MapFrom(s => s.adVersion_uts))
                .ReverseMap()
                .ForMember(dest => dest.anConfiguration_id, opt => opt.Ignore());

            CreateMap<AuMo.TPaUserTemplate, UserTemplateData>();

            // VMnDefault declares no column yet; the members take the view's columns of the same
            // names once it does.
            CreateMap<AuMo.VMnDefault, Defaults>()
                .IgnoreAllNonExisting();

            #endregion
        }
    }
}
