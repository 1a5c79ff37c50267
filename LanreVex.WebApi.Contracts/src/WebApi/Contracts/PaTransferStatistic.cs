namespace LanreVex.WebApi.Contracts
{
    public class PaTransferStatistic
    {
        /// <summary>
        /// Pozicija na dokumentu iz katerega se je materiel prenesel
        /// </summary>
        public int PositionShort{ get; set; }

        /// <summary>
        /// acKey dokumenta iz katerega se je del dokumenta prenesel na tega.
        /// </summary>
        public string DocumentOn { get; set; }

        /// <summary>
        /// Referenca na pozicijo na dokumentu na katerega se je materiel prenesel.
        /// </summary>
        public int PositionOn { get; set; }

        /// <summary>
        /// Šifra materiela ki se je prenesel.
        /// </summary>
        public string Ident{ get; set; }

        /// <summary>
        /// Naziv materiela, ki se je prenesel.
        /// </summary>
        public string Title { get; set; }

         /// <summary>
        /// Kolicina, ki je odvisna in se je prenesla.
        /// </summary>
        public decimal? RequiredQuantity { get; set; }

        /// <summary>
        /// Kolicina, ki se je prenesla neodvisno od \"RequiredQuantity\"
        /// </summary>
        public decimal? AddedQuantity{ get; set; }

        /// <summary>
        /// Merska enota, ki se je prenesla.
        /// </summary>
        public string UM { get; set; }

        /// <summary>
        /// Komentar, kateri se je zginil, ali nismo videli na dokumentu iz katerega se je prenesel materiel.
        /// </summary>
        public string Comment { get; set; }

        /// <summary>
        /// Tip sporocila izpisa.
        /// Info, Warning, Error,
        /// </summary>
        public string MessageType { get; set; }
    }
}
