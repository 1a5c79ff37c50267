/*
 * Registers AutoMapper maps inside one part of the partial AutoMapperConfiguration profile:
 * document-type settings rows become DocumentType contracts, and subject contact-address rows
 * convert to SubjectContactAddress and back. The maps are added only when these partial methods
 * are called on the profile. The document-type map copies row columns into contract members, turns
 * flag columns into booleans through BooleanHelper, and passes the default note through
 * NoteHelper.RtfToPlainText. It also explicitly ignores a long list of contract members. The
 * contact maps mirror each other, so a contact that is read and then written back touches the same
 * seven columns. The time-record method adds no maps.
 */
using AutoMapper;

using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApi;

public partial class AutoMapperConfiguration : Profile
{
	#region Methods

	#region Dokument i subjekt

	/// <summary>
	/// Builds the DocumentType map and a two-way contact-address map. Flag columns such as
	/// AcIsInternalMovmnt, AcFiscalDocs, AcEvidence, AcIsDoc and AcNewDocForEachPackage go through
	/// FlagToBoolean, written both as a static call and as an extension call. AcType feeds both
	/// Type and TypeOfDoc. AnQid and every member marked Ignore are never set by this map, so they
	/// keep whatever the destination already held. In the contact maps, the phone column AcPhone
	/// carries Value in both directions. The reverse map uses MemberList.None, so configuration
	/// validation does not demand mappings for row columns it leaves out.
	/// </summary>
	partial void CreateDocsAndSubjects()
	{
		//VPaSetDocTypeSec

		_ = CreateMap<VPaSetDocTypeSec, Contracts.DocumentType>()
		.ForMember(m => m.IsInternal, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcIsInternalMovmnt)))
		.ForMember(m => m.AutoInvoSerialNo, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcAutoInvoSerialNo)))
		.ForMember(m => m.Classification, opt => opt.MapFrom(s => s.AnClassificationId))
		.ForMember(m => m.DocTypeDms, opt => opt.MapFrom(s => s.AcDocTypeDms))
		.ForMember(m => m.DocTypeCashReg, opt => opt.MapFrom(s => s.AcDocTypeCashReg))
		.ForMember(m => m.DocTypeCancel, opt => opt.MapFrom(s => s.AcDocTypeStorno))
		.ForMember(m => m.DocType, opt => opt.MapFrom(s => s.AcDocType))
		.ForMember(m => m.DefaultReport, opt => opt.MapFrom(s => s.AcDefaultReport))
		.ForMember(m => m.FiscTraining, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcFiscTraining)))


		.ForMember(m => m.DocTypeAssmbly, opt => opt.MapFrom(s => s.AcDocTypeAssmbly))
		.ForMember(m => m.DocTypeRef, opt => opt.MapFrom(s => s.AcDocTypeRef))
		.ForMember(m => m.ThirdPerson, opt => opt.MapFrom(s => s.AcPrsn3))
		.ForMember(m => m.FiscalNote1, opt => opt.MapFrom(s => s.AcFiscalNote1))
		.ForMember(m => m.FiscalNote2, opt => opt.MapFrom(s => s.AcFiscalNote2))
		.ForMember(m => m.IssuerName, opt => opt.MapFrom(s => s.AcIssuerName))
		.ForMember(m => m.ReceiverName, opt => opt.MapFrom(s => s.AcReceiverName))
		.ForMember(m => m.DocTypeWaste, opt => opt.MapFrom(s => s.AcDocTypeWaste))
		.ForMember(m => m.Worker, opt => opt.MapFrom(s => s.AcWorkerTrvl))
		.ForMember(m => m.CanFiscalize, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcFiscalDocs)))
		.ForMember(m => m.PayOrdPurpose2, opt => opt.MapFrom(s => s.AcPayOrdPurpose2))
		.ForMember(m => m.PayOrdPurpose2Ref, opt => opt.MapFrom(s => s.AcPayOrdPurpose2Ref))
		.ForMember(m => m.PayOrdBankAcctDebitor3Ref, opt => opt.MapFrom(s => s.AcPayOrdBankAcctDebitor3Ref))
		.ForMember(m => m.PayOrdBankAcctDebitor2, opt => opt.MapFrom(s => s.AcPayOrdBankAcctDebitor2))
		.ForMember(m => m.Doc1Name, opt => opt.MapFrom(s => s.AcLinkDocName1))
		.ForMember(m => m.Doc2Name, opt => opt.MapFrom(s => s.AcLinkDocName2))
		.ForMember(m => m.RoundValue, opt => opt.MapFrom(s => s.AnRoundValue))
		.ForMember(m => m.RoundValueOc, opt => opt.MapFrom(s => s.AnRoundValueOc))
		.ForMember(m => m.RoundT, opt => opt.MapFrom(s => s.AnRoundT))
		.ForMember(m => m.RoundTfc, opt => opt.MapFrom(s => s.AnRoundTfc))
		.ForMember(m => m.RoundPrice, opt => opt.MapFrom(s => s.AnRoundPrice))
		.ForMember(m => m.Reference, opt => opt.MapFrom(s => s.AcReference))
		.ForMember(m => m.UpnRfcode, opt => opt.MapFrom(s => s.AcUpnRfcode))
		.ForMember(m => m.PayOrdPlaceDate, opt => opt.MapFrom(s => s.AcPayOrdPlaceDate))
		.ForMember(m => m.PayMethod, opt => opt.MapFrom(s => s.AcPayMethod))
		.ForMember(m => m.Receiver, opt => opt.MapFrom(s => s.AcReceiver))
		.ForMember(m => m.Department, opt => opt.MapFrom(s => s.AcDept))
		    .ForMember(s => s.DocTypeView, opt => opt.MapFrom(s => s.AcDocTypeView))
		    .ForMember(s => s.ShortName, opt => opt.MapFrom(s => s.AcShortDocName))
		    .ForMember(s => s.Evidence, opt => opt.MapFrom(s => s.AcEvidence.FlagToBoolean()))
		    .ForMember(s => s.IsDoc, opt => opt.MapFrom(s => s.AcIsDoc.FlagToBoolean()))
		    .ForMember(s => s.Issuer, opt => opt.MapFrom(s => s.AcIssuer))
		    .ForMember(s => s.FiscalWorkplaceId, opt => opt.MapFrom(s => s.AcWorkPlace))
		    .ForMember(s => s.FiscalDevice, opt => opt.MapFrom(s => s.AcFiscalDevice))
		    .ForMember(s => s.DefaultNote, opt => opt.MapFrom(s => NoteHelper.RtfToPlainText(s.AcDefNote)))
		    .ForMember(s => s.TypeOfDoc, opt => opt.MapFrom(s => s.AcType))
		.ForMember(m => m.AnQid, opt => opt.Ignore())
		.ForMember(m => m.Name, opt => opt.MapFrom(s => s.AcName))
		.ForMember(m => m.DocTypeViewFull, opt => opt.Ignore())
		.ForMember(m => m.SetOf, opt => opt.MapFrom(s => s.AcSetOf))
		.IgnoreAllNonExisting()
		.ForMember(m => m.Type, opt => opt.MapFrom(s => s.AcType))
		.ForMember(m => m.EInvoiceExportType, opt => opt.Ignore())
		.ForMember(m => m.EInvoiceExportType2, opt => opt.Ignore())
		.ForMember(m => m.PayMethodRefund, opt => opt.Ignore())
		.ForMember(m => m.ReceiverWayOfSale, opt => opt.Ignore())
		.ForMember(m => m.ReceiverSuppSaleMet, opt => opt.Ignore())
		.ForMember(m => m.ReceiverPayMethod, opt => opt.Ignore())
		.ForMember(m => m.ReceiverDelivery, opt => opt.Ignore())
		.ForMember(m => m.ReceiverSuppDelivery, opt => opt.Ignore())
		.ForMember(m => m.ReceiverParityPost, opt => opt.Ignore())
		.ForMember(m => m.ReceiverSuppParityPost, opt => opt.Ignore())
		.ForMember(m => m.ReceiverDaysForPayment, opt => opt.Ignore())
		.ForMember(m => m.ReceiverDaysForPaymentSupplier, opt => opt.Ignore())
		.ForMember(m => m.IssuerWayOfSale, opt => opt.Ignore())
		.ForMember(m => m.IssuerPayMethod, opt => opt.Ignore())
		.ForMember(m => m.IssuerDelivery, opt => opt.Ignore())
		.ForMember(m => m.IssuerParityPost, opt => opt.Ignore())
		.ForMember(m => m.IssuerDaysForPayment, opt => opt.Ignore())
		.ForMember(m => m.ISObligDept, opt => opt.Ignore())
		.ForMember(m => m.IsObligReceiver, opt => opt.Ignore())
		.ForMember(m => m.IsObligIssuer, opt => opt.Ignore())
		.ForMember(m => m.UseFiscalRounding, opt => opt.Ignore())
		.ForMember(m => m.DefaultFiscalDevice, opt => opt.Ignore())
		.ForMember(m => m.ShowFiscalizeOptions, opt => opt.Ignore())
		.ForMember(m => m.ThirdPersonName, opt => opt.Ignore())
		.ForMember(m => m.CalcReceiver, opt => opt.Ignore())
		.ForMember(m => m.FiscAll, opt => opt.Ignore())
		.ForMember(m => m.AllowZeroTotal, opt => opt.Ignore())
		.ForMember(m => m.IsObligCostDrv, opt => opt.Ignore())
		.ForMember(m => m.CheckPositionPriceQty, opt => opt.Ignore())
		.ForMember(m => m.Name2, opt => opt.Ignore())
		.ForMember(m => m.PrintOpt, opt => opt.Ignore())
		.ForMember(m => m.IsTravelOrder, opt => opt.Ignore())
		.ForMember(m => m.IsInitialized, opt => opt.Ignore())
		.ForMember(m => m.Expenses, opt => opt.Ignore())
		.ForMember(m => m.ClassificationName, opt => opt.Ignore())
		.ForMember(m => m.ClassificationFullName, opt => opt.Ignore())
		.ForMember(m => m.Archive, opt => opt.Ignore())
		.ForMember(m => m.ArchiveFullName, opt => opt.Ignore())
		.ForMember(m => m.ShowArchive, opt => opt.Ignore())
		.ForMember(m => m.FiscalCheckConnectionServerByDoc, opt => opt.Ignore())
		.ForMember(m => m.FiscalServerByDoc, opt => opt.Ignore())
		.ForMember(m => m.FiscalTaxServerByDoc, opt => opt.Ignore())
		.ForMember(m => m.PinUrlLPFR, opt => opt.Ignore())
		.ForMember(m => m.AttentionUrlPFR, opt => opt.Ignore())
		.ForMember(m => m.IsLPFREnabled, opt => opt.Ignore())
		.ForMember(m => m.AnQIDCert, opt => opt.Ignore())
		.ForMember(m => m.CertSerialNumber, opt => opt.Ignore())
		.ForMember(m => m.IsOrderCalendar, opt => opt.Ignore())
		.ForMember(m => m.AcEnterSns, opt => opt.Ignore())
		.ForMember(m => m.AcEnterSnk, opt => opt.Ignore())
		.ForMember(m => m.AcEnterSnp, opt => opt.Ignore())
		.ForMember(m => m.AcEnterSne, opt => opt.Ignore())
		.ForMember(m => m.AcEnterSno, opt => opt.Ignore())
		.ForMember(m => m.ProdWOType, opt => opt.Ignore())
		.ForMember(m => m.WOType, opt => opt.Ignore())
		.ForMember(m => m.DocTypeESLOG, opt => opt.Ignore())
		.ForMember(m => m.CheckIdentDpl, opt => opt.Ignore())
		.ForMember(m => m.DocTypeForPOS, opt => opt.Ignore())
		.ForMember(m => m.DocTypeNameForPOS, opt => opt.Ignore())
		.ForMember(m => m.POSFinancialOnly, opt => opt.Ignore())
		.ForMember(m => m.DocTypeTipFiscalization, opt => opt.Ignore())
		.ForMember(m => m.FillPrice, opt => opt.Ignore())
		.ForMember(m => m.FillPurPrice, opt => opt.Ignore())
		.ForMember(m => m.DisplayProtocol, opt => opt.Ignore())
		.ForMember(m => m.DocTypeCompGds, opt => opt.Ignore())
		.ForMember(m => m.NewDocForEachPackage, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcNewDocForEachPackage)))
		.ForMember(m => m.IsObligDoc1, opt => opt.Ignore())
		.ForMember(m => m.IsObligDoc2, opt => opt.Ignore())
		.ForMember(m => m.CheckLinkDoc, opt => opt.Ignore())
		.ForMember(m => m.IsBuyerRMA, opt => opt.Ignore())
		.ForMember(m => m.IsSupplRMA, opt => opt.Ignore())
		.ForMember(m => m.MaximumCashAmount, opt => opt.Ignore())
		.ForMember(m => m.HasAdditionalData, opt => opt.Ignore())
		.ForMember(m => m.HasMessages, opt => opt.Ignore())
		.ForMember(m => m.HasSupplierCounterPart, opt => opt.Ignore())
		.ForMember(m => m.HasBuyerCounterPart, opt => opt.Ignore());

		//THeSetSubjContactAddress

		_ = CreateMap<THeSetSubjContactAddress, SubjectContactAddress>()
		.ForMember(m => m.AnQid, opt => opt.MapFrom(s => s.AnQid))
		.ForMember(m => m.Subject, opt => opt.MapFrom(s => s.AcSubject))
		.ForMember(m => m.AnNo, opt => opt.MapFrom(s => s.AnNo))
		.ForMember(m => m.AnSubNo, opt => opt.MapFrom(s => s.AnSubNo))
		.ForMember(m => m.Value, opt => opt.MapFrom(s => s.AcPhone))
		.ForMember(m => m.Note, opt => opt.MapFrom(s => s.AcNote))
		.ForMember(m => m.Type, opt => opt.MapFrom(s => s.AcType));

		// Back onto the contact row (the employee contact saves): the columns the map above reads.
		_ = CreateMap<SubjectContactAddress, THeSetSubjContactAddress>(MemberList.None)
		.ForMember(m => m.AnQid, opt => opt.MapFrom(s => s.AnQid))
		.ForMember(m => m.AcSubject, opt => opt.MapFrom(s => s.Subject))
		.ForMember(m => m.AnNo, opt => opt.MapFrom(s => s.AnNo))
		.ForMember(m => m.AnSubNo, opt => opt.MapFrom(s => s.AnSubNo))
		.ForMember(m => m.AcPhone, opt => opt.MapFrom(s => s.Value))
		.ForMember(m => m.AcNote, opt => opt.MapFrom(s => s.Note))
		.ForMember(m => m.AcType, opt => opt.MapFrom(s => s.Type));
	}
	#endregion

	#region JavniPodaci

	/// <summary>
	/// Gives the partial method an empty body, so calling it registers no maps for time records.
	/// </summary>
	partial void CreatteTimerecords()
	{
	}
	#endregion
	#endregion
}
