using AutoMapper;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using LanreVex.WFApi.Contracts;
using LanreVex.WebApiDomain.Models;
using System;

namespace LanreVex.WebApi
{
    public partial class AutoMapperConfiguration : Profile
    {
        /// <summary>
        /// One profile holds all conversions between the stored records and the web service
        /// contracts.
        /// </summary>
        partial void MapSerialNumbersAndTaskVariables()
        {
            // These flags are true only when the stored value is exactly "T". Null, lowercase "t"
            // or any other letter all become false. This differs from the serial-number maps,
            // which go through BooleanHelper.
            CreateMap<THeSetItemExtItemSubj, SetItemCode>()
                .ForMember(opt => opt.Ident, opt => opt.MapFrom(s => s.AcIdent))
                .ForMember(opt => opt.Name, opt => opt.MapFrom(s => s.AcName))
                .ForMember(opt => opt.Code, opt => opt.MapFrom(s => s.AcCode))
                .ForMember(opt => opt.Subject, opt => opt.MapFrom(s => s.AcSubject))
                .ForMember(opt => opt.Type, opt => opt.MapFrom(s => s.AcType))
                .ForMember(opt => opt.IsGTIN, opt => opt.MapFrom(s => s.AcIsGTIN == "T"))
                .ForMember(opt => opt.IsSKU, opt => opt.MapFrom(s => s.AcIsSKU == "T"))
                .ForMember(opt => opt.IsDefault, opt => opt.MapFrom(s => s.AcDefault == "T"))
                .IgnoreAllNonExisting()
                .ForMember(dest => dest.Qid, opt => opt.MapFrom(s => s.AnQid));

            // IsReserved is converted with BooleanHelper, and the map below uses the matching
            // BooleanToFlag. Keep the two directions paired so a record that is read and written
            // back keeps its reservation flag.
            CreateMap<THeOrderItemSerialNo, OrderItemSerialNo>()
                .ForMember(opt => opt.DateDue, opt => opt.MapFrom(s => s.AdDateDue))
                .ForMember(opt => opt.Ident, opt => opt.MapFrom(s => s.AcIdent))
                .ForMember(opt => opt.IsReserved, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcIsReserved)))
                .ForMember(opt => opt.Package, opt => opt.MapFrom(s => s.AcPackage))
                .ForMember(opt => opt.PackQty, opt => opt.MapFrom(s => s.AnPackQty))
                .ForMember(opt => opt.Type, opt => opt.MapFrom(s => s.AcType))
                .ForMember(opt => opt.Qty, opt => opt.MapFrom(s => s.AnQty))
                .ForMember(opt => opt.Reserved, opt => opt.MapFrom(s => s.AnReserved))
                .ForMember(opt => opt.SerialNo, opt => opt.MapFrom(s => s.AcSerialNo))
                .ForMember(opt => opt.Snwotype, opt => opt.MapFrom(s => s.AcSnwotype))
                .IgnoreAllNonExisting();

            // Reverse of the order-line map above; any field added to one direction should be
            // added to the other.
            CreateMap<OrderItemSerialNo, THeOrderItemSerialNo>()
               .ForMember(opt => opt.AdDateDue, opt => opt.MapFrom(s => s.DateDue))
               .ForMember(opt => opt.AcIdent, opt => opt.MapFrom(s => s.Ident))
               .ForMember(opt => opt.AcIsReserved, opt => opt.MapFrom(s => BooleanHelper.BooleanToFlag(s.IsReserved)))
               .ForMember(opt => opt.AcPackage, opt => opt.MapFrom(s => s.Package))
               .ForMember(opt => opt.AnPackQty, opt => opt.MapFrom(s => s.PackQty))
               .ForMember(opt => opt.AcType, opt => opt.MapFrom(s => s.Type))
               .ForMember(opt => opt.AnQty, opt => opt.MapFrom(s => s.Qty))
               .ForMember(opt => opt.AnReserved, opt => opt.MapFrom(s => s.Reserved))
               .ForMember(opt => opt.AcSerialNo, opt => opt.MapFrom(s => s.SerialNo))
               .ForMember(opt => opt.AcSnwotype, opt => opt.MapFrom(s => s.Snwotype))
               .IgnoreAllNonExisting();

            // Stock-movement lines take the same contract as order lines but carry no reservation.
            // IsReserved and Reserved are not copied here.
            CreateMap<OrderItemSerialNo, THeMoveItemSerialNo>()
               .ForMember(opt => opt.AdDateDue, opt => opt.MapFrom(s => s.DateDue))
               .ForMember(opt => opt.AcIdent, opt => opt.MapFrom(s => s.Ident))
               .ForMember(opt => opt.AcPackage, opt => opt.MapFrom(s => s.Package))
               .ForMember(opt => opt.AnPackQty, opt => opt.MapFrom(s => s.PackQty))
               .ForMember(opt => opt.AcType, opt => opt.MapFrom(s => s.Type))
               .ForMember(opt => opt.AnQty, opt => opt.MapFrom(s => s.Qty))
               .ForMember(opt => opt.AcSerialNo, opt => opt.MapFrom(s => s.SerialNo))
               .ForMember(opt => opt.AcSnwotype, opt => opt.MapFrom(s => s.Snwotype))
               .IgnoreAllNonExisting();

            // Serial numbers from this view have leading and trailing whitespace trimmed; the
            // other maps pass AcSerialNo through as stored, so the same serial can arrive
            // differently depending on its source.
            CreateMap<VHeSerialNoP, OrderItemSerialNo>()
                .ForMember(opt => opt.DateDue, opt => opt.MapFrom(s => s.AdDateDue))
                .ForMember(opt => opt.Ident, opt => opt.MapFrom(s => s.AcIdent))
                .ForMember(opt => opt.Package, opt => opt.MapFrom(s => s.AcPackage))
                .ForMember(opt => opt.PackQty, opt => opt.MapFrom(s => s.AnPackQty))
                .ForMember(opt => opt.Type, opt => opt.MapFrom(s => s.AcType))
                .ForMember(opt => opt.Qty, opt => opt.MapFrom(s => s.AnQty))
                .ForMember(opt => opt.SerialNo, opt => opt.MapFrom(s => s.AcSerialNo.Trim()))
                .ForMember(opt => opt.Snwotype, opt => opt.MapFrom(s => s.AcSnwotype))
                .IgnoreAllNonExisting();

            // A warehouse's serial numbers with their stock, reserved and free quantities
            // (SerialNoController's free serial numbers and stock on a day); the view has no AnQid.
            CreateMap<VHeSerialNoFree, ProductSerialNoFree>()
                .ForMember(opt => opt.Warehouse, opt => opt.MapFrom(s => s.AcWarehouse))
                .ForMember(opt => opt.Ident, opt => opt.MapFrom(s => s.AcIdent))
                .ForMember(opt => opt.SerialNo, opt => opt.MapFrom(s => s.AcSerialNo))
                .ForMember(opt => opt.IsFree, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcFree)))
                .ForMember(opt => opt.Stock, opt => opt.MapFrom(s => s.AnStock))
                .ForMember(opt => opt.Reserved, opt => opt.MapFrom(s => s.AnReserved))
                .ForMember(opt => opt.Free, opt => opt.MapFrom(s => s.AnFree))
                .ForMember(opt => opt.TimeChg, opt => opt.MapFrom(s => s.AdTimeChg))
                .ForMember(opt => opt.SeqNo, opt => opt.MapFrom(s => s.AnSeqNo))
                .ForMember(opt => opt.DateDue, opt => opt.MapFrom(s => s.AdDateDue))
                .IgnoreAllNonExisting();

            // The WF API's variable carries each member under an "ac" prefix; the field list is
            // kept visible in one place.
            CreateMap<PaTaskVariable, TaskTypeVariables>()
                .ForMember(opt => opt.acData, opt => opt.MapFrom(s => s.Data))
                .ForMember(opt => opt.acGroup, opt => opt.MapFrom(s => s.Group))
                .ForMember(opt => opt.acName, opt => opt.MapFrom(s => s.Name))
                .ForMember(opt => opt.acSource, opt => opt.MapFrom(s => s.Source))
                .ForMember(opt => opt.acValue, opt => opt.MapFrom(s => s.Value))
                .ForMember(opt => opt.acWfVariable, opt => opt.MapFrom(s => s.WfVariable))
                .IgnoreAllNonExisting();

            // Back from the WF API: the "ac" members as above, the order and importance from
            // their "an" members.
            CreateMap<TaskTypeVariables, PaTaskVariable>()
                .ForMember(opt => opt.Data, opt => opt.MapFrom(s => s.acData))
                .ForMember(opt => opt.Group, opt => opt.MapFrom(s => s.acGroup))
                .ForMember(opt => opt.Name, opt => opt.MapFrom(s => s.acName))
                .ForMember(opt => opt.Source, opt => opt.MapFrom(s => s.acSource))
                .ForMember(opt => opt.Value, opt => opt.MapFrom(s => s.acValue))
                .ForMember(opt => opt.WfVariable, opt => opt.MapFrom(s => s.acWfVariable))
                .ForMember(opt => opt.Order, opt => opt.MapFrom(s => s.anOrder))
                .ForMember(opt => opt.Importance, opt => opt.MapFrom(s => s.anImportance))
                .IgnoreAllNonExisting();

            CreateMap<WorkflowVariables, PaWorkflowVariables>();

            // The calendar entry types are read by GetAbsenceTaskVariables itself.
            CreateMap<TaskVariablesResponse, AbsenceTaskVariablesResponse>()
                .IgnoreAllNonExisting();
            CreateMap<TaskVariables, AbsenceTaskVariables>();

            CreateMap<AbsenceForm, AbsencePAASForm>();
            CreateMap<AbsenceFormDataset, AbsencePAASFormDataset>();
        }
    }
}
