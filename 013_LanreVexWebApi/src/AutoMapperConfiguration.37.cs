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
	/// Registers the document-type and contact-address maps on this profile; it only has an effect
	/// when called during profile construction, before the configuration is built. Flag columns go
	/// through BooleanHelper.FlagToBoolean so the response exposes booleans rather than the stored
	/// flag values, while the remaining members copy the prefixed source columns one to one.
	/// </summary>
	private void CreateDocsAndSubjects()
	{
		//VPaSetDocTypeSec

		_ = CreateMap<VPaSetDocTypeSec, Contracts.DocumentType>()
		.ForMember(m => m.IsInternalMovement, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcIsInternalMovmnt)))
		.ForMember(m => m.AutoInvoSerialNo, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcAutoInvoSerialNo)))
		.ForMember(m => m.ClassificationId, opt => opt.MapFrom(s => s.AnClassificationId))
		.ForMember(m => m.DocTypeDms, opt => opt.MapFrom(s => s.AcDocTypeDms))
		.ForMember(m => m.DocTypeCashReg, opt => opt.MapFrom(s => s.AcDocTypeCashReg))
		.ForMember(m => m.DocTypeStorno, opt => opt.MapFrom(s => s.AcDocTypeStorno))
		.ForMember(m => m.DocType, opt => opt.MapFrom(s => s.AcDocType))
		.ForMember(m => m.DefaultReport, opt => opt.MapFrom(s => s.AcDefaultReport))
		.ForMember(m => m.FiscalTraining, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcFiscTraining)))


		.ForMember(m => m.DocTypeAssmbly, opt => opt.MapFrom(s => s.AcDocTypeAssmbly))
		.ForMember(m => m.DocTypeRef, opt => opt.MapFrom(s => s.AcDocTypeRef))
		.ForMember(m => m.Prsn3, opt => opt.MapFrom(s => s.AcPrsn3))
		.ForMember(m => m.FiscalNote1, opt => opt.MapFrom(s => s.AcFiscalNote1))
		.ForMember(m => m.FiscalNote2, opt => opt.MapFrom(s => s.AcFiscalNote2))
		.ForMember(m => m.IssuerName, opt => opt.MapFrom(s => s.AcIssuerName))
		.ForMember(m => m.ReceiverName, opt => opt.MapFrom(s => s.AcReceiverName))
		.ForMember(m => m.DocTypeWaste, opt => opt.MapFrom(s => s.AcDocTypeWaste))
		.ForMember(m => m.WorkerTrvl, opt => opt.MapFrom(s => s.AcWorkerTrvl))
		.ForMember(m => m.FiscalDocs, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcFiscalDocs)))
		.ForMember(m => m.PayOrdPurpose2, opt => opt.MapFrom(s => s.AcPayOrdPurpose2))
		.ForMember(m => m.PayOrdPurpose2Ref, opt => opt.MapFrom(s => s.AcPayOrdPurpose2Ref))
		.ForMember(m => m.PayOrdBankAcctDebitor3Ref, opt => opt.MapFrom(s => s.AcPayOrdBankAcctDebitor3Ref))
		.ForMember(m => m.PayOrdBankAcctDebitor2, opt => opt.MapFrom(s => s.AcPayOrdBankAcctDebitor2))
		.ForMember(m => m.LinkDocName1, opt => opt.MapFrom(s => s.AcLinkDocName1))
		.ForMember(m => m.LinkDocName2, opt => opt.MapFrom(s => s.AcLinkDocName2))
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
		.ForMember(m => m.Dept, opt => opt.MapFrom(s => s.AcDept))
		    .ForMember(s => s.DocTypeView, opt => opt.MapFrom(s => s.AcDocTypeView))
		    .ForMember(s => s.DocName, opt => opt.MapFrom(s => s.AcName))
		    .ForMember(s => s.ShortName, opt => opt.MapFrom(s => s.AcShortDocName))
		    .ForMember(s => s.IsEvidence, opt => opt.MapFrom(s => s.AcEvidence.FlagToBoolean()))
		    .ForMember(s => s.IsDoc, opt => opt.MapFrom(s => s.AcIsDoc.FlagToBoolean()))
		    .ForMember(s => s.Issuer, opt => opt.MapFrom(s => s.AcIssuer))
		    .ForMember(s => s.Workplace, opt => opt.MapFrom(s => s.AcWorkPlace))
		    .ForMember(s => s.FiscalDevice, opt => opt.MapFrom(s => s.AcFiscalDevice))
		    .ForMember(s => s.DefNote, opt => opt.MapFrom(s => s.AcDefNote.RtfToPlainText()))
		    .ForMember(s => s.TypeOfDoc, opt => opt.MapFrom(s => s.AcType));

		//THeSetSubjContactAddress

		_ = CreateMap<THeSetSubjContactAddress, SubjectContactAddress>()
		.ForMember(m => m.Qid, opt => opt.MapFrom(s => s.AnQid))
		.ForMember(m => m.Subject, opt => opt.MapFrom(s => s.AcSubject))
		.ForMember(m => m.No, opt => opt.MapFrom(s => s.AnNo))
		.ForMember(m => m.SubNo, opt => opt.MapFrom(s => s.AnSubNo))
		.ForMember(m => m.Phone, opt => opt.MapFrom(s => s.AcPhone))
		.ForMember(m => m.Note, opt => opt.MapFrom(s => s.AcNote))
		.ForMember(m => m.Type, opt => opt.MapFrom(s => s.AcType));
	}
	#endregion

	#region JavniPodaci

	/// <summary>
	/// Registers the time-record map. Only the worker, name, department and calendar members are
	/// configured explicitly, so any other TimeRecordResponse member relies on AutoMapper's name
	/// matching.
	/// </summary>
	private void CreatteTimerecords()
	{
	}
	#endregion
	#endregion
}
