using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace LanreVex.WebApi.Contracts.Cases
{
    /// <summary>
    /// A calendar event of a case, carrying task, template, reminder, status and cost data.
    /// </summary>
    public class EventItem
    {
        public int Id { get; set; }
        public string Text { get; set; }
        public int CaseId { get; set; }
        /// <summary>
        /// Start and End are not nullable, so every event must carry both.
        /// </summary>
        public DateTime Start { get; set; }
        public DateTime End { get; set; }
        public string Location { get; set; }
        public string Description { get; set; }
        public string Case { get; set; }
        public string CaseView { get; set; }
        public string Organizer { get; set; }
        public int OrganizerId { get; set; }
        public IEnumerable<int> ParticipantIds { get; set; }
        public IEnumerable<string> Participants { get; set; }
        /// <summary>
        /// ICalSequence is the iCalendar SEQUENCE number, which increases with each revision of an
        /// event sent out.
        /// </summary>
        public int ICalSequence { get; set; }
        public string CalendarCode { get; set; }
        public string CalendarTaskCode { get; set; }
        public string CalendarEntryTypeName { get; set; }
        public string Color { get; set; }  // Boja iz K_CalendarEntryType

        // Dodatna polja
        public int CalendarQId { get; set; }  // Za tracking
        public string TaskItemIdent { get; set; }  // Vrsta posla (P)
        public string TaskItemName { get; set; }   // Naziv posla
        public int TaskTemplateQId { get; set; }   // Šablon zadatka (O_TaskTemplateQ)
        public string TaskTemplateCode { get; set; }  // Šifra šablona
        public string TaskTemplateName { get; set; }  // Naziv šablona
        public bool Warning { get; set; }  // Podsjetnik uključen
        /// <summary>
        /// WarningBefore is a number of minutes and only matters when Warning is true.
        /// </summary>
        public int WarningBefore { get; set; }  // Minuta prije podsjetnika
        public int? Status { get; set; }  // Status događaja (AnStatusK_Q)
        public string StatusCode { get; set; }  // Šifra statusa
        public bool IsFinished { get; set; }  // Da li je događaj završen (grayed out u kalendaru)
        public int? DocumentQid { get; set; }  // Veza na podneske (AnDocQId iz t_Doc)
        /// <summary>
        /// UsedTime is AnLength / 60, so 90 minutes becomes 1.5.
        /// </summary>
        public decimal? UsedTime { get; set; }  // Potrošeno vrijeme (AnLength / 60) - OZNAKA ZA NAKNADU
    }

    /// <summary>
    /// Outcome flags of an event operation: creation, e-mail sending and deletion are reported
    /// separately.
    /// </summary>
    public class EventItemResponse
    {
        public bool IsEventCreated { get; set; }
        public bool IsEmailSent { get; set; }
        public bool IsEventDeleted { get; set; }
    }

    /// <summary>
    /// Request model za finishanje kalendarskog događaja
    /// </summary>
    public class FinishEventRequest
    {
        /// <summary>
        /// CalendarQId događaja koji se finisira
        /// </summary>
        public int CalendarQId { get; set; }

        /// <summary>
        /// Potrošeno vrijeme (AnLength / 60) - OZNAKA ZA NAKNADU
        /// </summary>
        public decimal UsedTime { get; set; }

        /// <summary>
        /// Vrsta posla (TaskItemIdent) - obavezno za OZNAKA|VRIJEME|VRSTA_POSLA format
        /// </summary>
        public string TaskItemIdent { get; set; }
    }

    /// <summary>
    /// Task template (obrazac zadatka) iz PlugInTaskManager-a
    /// </summary>
    public class TaskTemplate
    {
        /// <summary>
        /// Query ID obrasca zadatka (O_TaskTemplateQ)
        /// </summary>
        public int QId { get; set; }

        /// <summary>
        /// Šifra obrasca zadatka (AcCode)
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// Naziv obrasca zadatka (AcName)
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Boja kalendara - RGB integer vrijednost (AnColor)
        /// </summary>
        public int? Color { get; set; }

        /// <summary>
        /// HEX kod boje za prikaz u UI-ju - konvertovano iz Color
        /// </summary>
        public string ColorHex { get; set; }
    }

    /// <summary>
    /// Request za kreiranje ručne pozicije
    /// </summary>
    public class ManualPositionCreateRequest
    {
        /// <summary>
        /// Vrsta troška - šifra (obavezno)
        /// </summary>
        public string CostDrv { get; set; }

        /// <summary>
        /// Šifra tarife - ako prazno, backend dohvaća default iz workera (AcItemIdent)
        /// </summary>
        public string ItemIdent { get; set; }

        /// <summary>
        /// Datum pozicije (obavezno)
        /// </summary>
        public DateTime Date { get; set; }

        /// <summary>
        /// Broj bodova (AnLength / 60)
        /// </summary>
        public decimal? Points { get; set; }

        /// <summary>
        /// Vrijeme početka (formatirano, read-only za ručne pozicije)
        /// </summary>
        public string Time { get; set; }

        /// <summary>
        /// Poseban predmet - klijent (AcSubjectP)
        /// </summary>
        public string Subject { get; set; }

        /// <summary>
        /// Bilješka (AcNote)
        /// </summary>
        public string Note { get; set; }
    }

    /// <summary>
    /// Response za kreiranje ručne pozicije
    /// </summary>
    public class ManualPositionCreateResponse
    {
        /// <summary>
        /// Da li je pozicija uspješno kreirana
        /// </summary>
        public bool Success { get; set; }

        /// <summary>
        /// Query ID kreirane pozicije
        /// </summary>
        public int? ChronosId { get; set; }

        /// <summary>
        /// Poruka o rezultatu
        /// </summary>
        public string Message { get; set; }
    }

    /// <summary>
    /// Model za povezivanje pozicije (Chronos) sa nalogom (OrderKTask)
    /// </summary>
    public class OrderChronosLinkModel
    {
        /// <summary>
        /// ID pozicije (QId iz O_Chronos)
        /// </summary>
        public int ChronosId { get; set; }

        /// <summary>
        /// Ključ naloga (OKey iz O_OrderK)
        /// </summary>
        public string OrderKey { get; set; }

        /// <summary>
        /// Bodovi koji se vežu za nalog
        /// </summary>
        public decimal Points { get; set; }

        /// <summary>
        /// ID korisnika koji vrši operaciju
        /// </summary>
        public int UserId { get; set; }
    }

    /// <summary>
    /// DTO za stavku troškovnika dosjea
    /// </summary>
    public class CostSheetItemDto
    {
        public int QId { get; set; }
        public string TaskIdent { get; set; }
        public string TaskName { get; set; }
        public decimal UsedTime { get; set; }  // AnLength / 60
        public decimal Points { get; set; }     // AnPoints
        public string InvoiceKey { get; set; }
        public bool IsInvoiced { get; set; }
        public DateTime Date { get; set; }
        public string CostDrv { get; set; }
        public string Note { get; set; }
        public string Subject { get; set; }
        public string SubjectName { get; set; }
        public bool IsSolved { get; set; }
        public int CalendarQId { get; set; }

        /// <summary>
        /// Da li stavka ima nalog (OrderKey nije prazan)
        /// </summary>
        public bool HasOrder { get; set; }

        /// <summary>
        /// Da li je nalog potvrđen (PostStatus = 2)
        /// </summary>
        public bool IsConfirmed { get; set; }

        /// <summary>
        /// Ključ naloga (ako postoji)
        /// </summary>
        public string OrderKey { get; set; }

        /// <summary>
        /// QId naloga (ako postoji)
        /// </summary>
        public int? OrderQId { get; set; }

        /// <summary>
        /// Bodovi naloga (ako postoji)
        /// </summary>
        public decimal? OrderPoints { get; set; }

        /// <summary>
        /// Da li je model fakturisan (AnStatus = 3)
        /// </summary>
        public bool IsBilled { get; set; }

        /// <summary>
        /// Da li je stavka naplativa (može se ispostaviti) - AnStatus = 2, nema IIA, nije na nalogu
        /// </summary>
        public bool IsBillable { get; set; }
    }

    /// <summary>
    /// Request za kreiranje naloga iz pozicija (i opcionalno potvrde)
    /// </summary>
    public class CreateOrdersRequest
    {
        /// <summary>
        /// Vrsta troška (CostDrv)
        /// </summary>
        public string CostDrv { get; set; }

        /// <summary>
        /// Lista QId pozicija koje se ispostavljaju (O_Chronos.QId)
        /// </summary>
        public List<int> ChronosIds { get; set; }

        /// <summary>
        /// Da li automatski potvrditi naloge nakon kreiranja
        /// </summary>
        public bool AutoConfirm { get; set; }

        /// <summary>
        /// Vrsta dokumenta naloga (AcDocType). Default "01TM".
        /// </summary>
        public string DocType { get; set; } = "01TM";
    }

    /// <summary>
    /// Response za ispostavljanje troškovničkih stavki
    /// </summary>
    public class CreateOrdersResponse
    {
        /// <summary>
        /// Success, the counts and OrdersConfirmed describe the outcome of the whole request.
        /// </summary>
        public bool Success { get; set; }
        public string Message { get; set; }
        public int OrderCount { get; set; }
        public int ItemCount { get; set; }
        /// <summary>
        /// The lists start empty rather than null, so callers can enumerate them without a null
        /// check.
        /// </summary>
        public List<string> OrderKeys { get; set; } = new List<string>();
        public List<CreatedOrderDetail> OrderDetails { get; set; } = new List<CreatedOrderDetail>();
        public bool OrdersConfirmed { get; set; }
    }

    /// <summary>
    /// Response za potvrdu naloga
    /// </summary>
    public class ConfirmOrdersResponse
    {
        public bool Success { get; set; }
        public int ConfirmedCount { get; set; }
        public string Message { get; set; }
    }

    /// <summary>
    /// Links one created order to the position and calendar entry it was made from, with the points
    /// it carries.
    /// </summary>
    public class CreatedOrderDetail
    {
        public string OrderKey { get; set; }
        public int OrderQId { get; set; }
        public int ChronosId { get; set; }
        public int CalendarQId { get; set; }
        public decimal Points { get; set; }
    }

    /// <summary>
    /// Request za ručno ažuriranje bodova naloga (OrderKTask)
    /// Ažurira AnPoints, AnPriceOnPost, AnValuePre, AnValuePost
    /// </summary>
    public class UpdateOrderPointsRequest
    {
        /// <summary>
        /// Ključ naloga (OKey iz O_OrderK)
        /// </summary>
        public string OrderKey { get; set; }

        /// <summary>
        /// Broj godišta (default: 1)
        /// </summary>
        public int AnNo { get; set; } = 1;

        /// <summary>
        /// Novi broj bodova
        /// </summary>
        public decimal Points { get; set; }
    }

    /// <summary>
    /// Request za preview potraživanja (InvoicePreviewDlg iz Briefa)
    /// </summary>
    public class InvoicePreviewRequest
    {
        /// <summary>
        /// Predmet/dosje broj (CostDrv)
        /// </summary>
        public string CostDrv { get; set; }

        /// <summary>
        /// Šifra tarife (ItemIdent) - optional, OrderBy prvi put po poseban predmet - klijent (po '%')
        /// </summary>
        public string ItemIdent { get; set; }

        /// <summary>
        /// Datum od - optional
        /// </summary>
        public DateTime? DateFrom { get; set; }

        /// <summary>
        /// Datum do - optional
        /// </summary>
        public DateTime? DateTo { get; set; }

        /// <summary>
        /// Datum fakture (datum troška) - default je današnji datum
        /// </summary>
        public DateTime InvoiceDate { get; set; } = DateTime.Now;

        /// <summary>
        /// Filter: samo pozicije sa određenim poseban predmet - klijent
        /// </summary>
        public string Subject { get; set; }

        /// <summary>
        /// Grupiši stavke prema poseban predmet - klijent
        /// </summary>
        public bool GroupBySubject { get; set; } = true;

    }

    /// <summary>
    /// Preview stavke za ispostavljanje faktura
    /// </summary>
    public class InvoicePreviewItem
    {
        /// <summary>
        /// IsSelected defaults to true, so preview items start out selected.
        /// </summary>
        public int ItemId { get; set; }
        public DateTime Date { get; set; }
        public string SubjectId { get; set; }
        public string SubjectName { get; set; }
        public string TaskIdent { get; set; }
        public string TaskName { get; set; }
        public decimal Points { get; set; }
        public decimal Time { get; set; }
        public decimal Price { get; set; }
        public decimal Discount { get; set; }
        public decimal ForPay { get; set; }
        public decimal ShareOfCosts { get; set; }
        public string Note { get; set; }
        public bool IsConfirmed { get; set; }
        public string OrderKey { get; set; }
        public bool IsSelected { get; set; } = true;
    }

    /// <summary>
    /// Request za kreiranje fakture odvjetničkih usluga
    /// </summary>
    public class CreateLawyersFeeInvoiceRequest
    {
        /// <summary>
        /// Predmet/dosje broj (CostDrv)
        /// </summary>
        public string CostDrv { get; set; }

        /// <summary>
        /// Šifra vrste dokumenta (default: 01UI)
        /// </summary>
        public string DocType { get; set; }

        /// <summary>
        /// Datum fakture (default: today)
        /// </summary>
        public DateTime? TaxDate { get; set; }

        /// <summary>
        /// Primatelj računa - plaćač (šifror partnera, optional)
        /// </summary>
        public string Receiver { get; set; }

        /// <summary>
        /// Datum izvršenja usluge (default: today)
        /// </summary>
        public DateTime InvoiceDate { get; set; } = DateTime.Now;

        /// <summary>
        /// Primaoci računa (Customers) - lista primatelja računa sa postotcima dijela troška.
        /// Svaki kupac dobiva zasebnu fakturu s udjelom troškova od navedenog postotka.
        /// </summary>
        public List<InvoiceCustomer> Customers { get; set; }

        /// <summary>
        /// Globalni popust za fakturu (AnGrDisc), kao postotak.
        /// Ako nije postavljen, koristi se default iz workera (AnDiscount).
        /// </summary>
        public decimal? GlobalDiscount { get; set; }

        /// <summary>
        /// Napomena stavke (AcNote)
        /// </summary>
        public string Note { get; set; }

        /// <summary>
        /// Odabrane stavke sa custom popustima i cijenama
        /// Filter: AnStatus = 2 && AcItemIdent <> IIA && AcDocument1 = "" && OrderKey(P) = "" && AnChronosQ in ItemIds
        /// </summary>
        public List<int> ItemIds { get; set; } = new List<int>();

        /// <summary>
        /// Lista stavki sa custom popustom i cijenom po stavci
        /// </summary>
        public List<InvoiceItemOverride> ItemOverrides { get; set; }

        /// <summary>
        /// Grupiši stavke prema poseban predmet - klijent
        /// </summary>
        public bool GroupBySubject { get; set; } = true;
    }

    /// <summary>
    /// Primatelj računa - plaćač sa udjelom troškova
    /// </summary>
    public class InvoiceCustomer
    {
        /// <summary>
        /// Šifra partnera (primatelj računa - plaćač)
        /// </summary>
        public string Subject { get; set; }

        /// <summary>
        /// Postotak dijela troška koji ide na ovog kupca (%)
        /// Ne smije premašiti 100%.
        /// </summary>
        public decimal ShareOfCosts { get; set; } = 100;
    }

    /// <summary>
    /// Custom popust i cijena za stavku
    /// </summary>
    public class InvoiceItemOverride
    {
        /// <summary>
        /// Per-item overrides are nullable, so a null Discount or Price leaves the item's own value
        /// in place.
        /// </summary>
        public int ItemId { get; set; }
        public decimal? Discount { get; set; }
        public decimal? Price { get; set; }
        public string Note { get; set; }
    }

    /// <summary>
    /// Response za kreiranje fakture odvjetničkih usluga
    /// </summary>
    public class CreateLawyersFeeInvoiceResponse
    {
        /// <summary>
        /// InvoiceKeys starts empty, but InvoiceDetails has no initializer and may be null.
        /// </summary>
        public bool Success { get; set; }
        public string Message { get; set; }
        public int InvoiceCount { get; set; }
        public List<string> InvoiceKeys { get; set; } = new List<string>();
        public decimal TotalAmount { get; set; }
        public List<CreatedInvoiceDetail> InvoiceDetails { get; set; }
    }

    /// <summary>
    /// Detalji kreirane fakture
    /// </summary>
    public class CreatedInvoiceDetail
    {
        /// <summary>
        /// Amount is the value without VAT and AmountWithVat includes it. FiscalizationError
        /// carries the reason when fiscalization fails.
        /// </summary>
        public string InvoiceKey { get; set; }
        public string Receiver { get; set; }
        public string ReceiverName { get; set; }
        public decimal Amount { get; set; }
        public decimal AmountWithVat { get; set; }
        public int ItemCount { get; set; }
        public bool IsFiscalized { get; set; }
        public string FiscalizationError { get; set; }
    }

    /// <summary>
    /// DTO za fakturu povezanu sa predmetom
    /// </summary>
    public class CaseInvoiceDto
    {
        /// <summary>
        /// Value is without VAT and ForPay includes it, so ForPay equals Value plus Vat.
        /// </summary>
        public string InvoiceKey { get; set; }
        public string DocType { get; set; }
        public string DocTypeName { get; set; }
        public DateTime? InvoiceDate { get; set; }
        public string Receiver { get; set; }
        public string ReceiverName { get; set; }
        public decimal Value { get; set; }  // Bez PDV-a
        public decimal Vat { get; set; }
        public decimal ForPay { get; set; }  // S PDV-om
        public string Currency { get; set; }
        public string Status { get; set; }
        public bool IsPosted { get; set; }
        public bool IsFiscalized { get; set; }
        public string FiscalPrintNo { get; set; }
        public string Note { get; set; }
        public int ItemCount { get; set; }
        public DateTime? DateCreated { get; set; }
    }

    /// <summary>
    /// DTO za putni nalog povezanog sa predmetom
    /// </summary>
    public class CaseTravelOrderDto
    {
        /// <summary>
        /// A travel order linked to a case through CostDrv.
        /// </summary>
        public string TravelOrderKey { get; set; }
        public int QId { get; set; }
        public string DocType { get; set; }
        public string DocTypeName { get; set; }
        public DateTime? DateFrom { get; set; }
        public DateTime? DateTo { get; set; }
        public string Worker { get; set; }
        public string WorkerName { get; set; }
        public string Purpose { get; set; }
        public string Destination { get; set; }
        public decimal TotalAmount { get; set; }
        public string Currency { get; set; }
        public string Status { get; set; }
        public bool IsApproved { get; set; }
        public string CostDrv { get; set; }
        public string Note { get; set; }
        public DateTime? DateCreated { get; set; }
    }

    #region Fiscalization DTOs

    /// <summary>
    /// Rezultat fiskalizacije
    /// </summary>
    public class FiscalizationResult
    {
        /// <summary>
        /// Jir and Zki hold the fiscal identifiers returned when fiscalization succeeds.
        /// </summary>
        public bool Success { get; set; }
        public string InvoiceKey { get; set; }
        public string Message { get; set; }
        public string Error { get; set; }
        public string FiscalNumber { get; set; }
        public string Jir { get; set; }
        public string Zki { get; set; }
    }

    /// <summary>
    /// Rezultat printanja fakture
    /// </summary>
    public class PrintInvoiceResult
    {
        /// <summary>
        /// PdfBase64 holds the printed document encoded as Base64, of the type given in
        /// ContentType.
        /// </summary>
        public bool Success { get; set; }
        public string InvoiceKey { get; set; }
        public string PdfBase64 { get; set; }
        public string ContentType { get; set; }
        public bool IsFiscalized { get; set; }
        public string FiscalNumber { get; set; }
        public string Error { get; set; }
    }

    #endregion
}
