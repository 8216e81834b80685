/*
 * Carries buy-in form state: BuyInFormModel wraps a BidModel, whose ebd member holds the
 * enforce-buy-in settings, next to seat, room and rebuy values.
 */
using MonoPoker.Utilities;
using Newtonsoft.Json;

namespace MonoPoker.Priridor.models
{
    public class BidModel
    {
        public double vcd { get; set; }
        public string ct { get; set; }
        public double rcd { get; set; }
        public int fc { get; set; }
        public double tb { get; set; }
        public double vtb { get; set; }
        public double vib { get; set; }
        public bool idt { get; set; }

        public EnforceBuyInDataEntity ebd { get; set; }

    }

    /// <summary>
    /// Uses public fields rather than properties; the initializers mean a payload lacking these
    /// keys still yields false, false and 0.
    /// </summary>
    public class EnforceBuyInDataEntity
    {
        public bool enforceBuyIn = false;
        public bool enableSlider = false;
        public double lastBuyInAmountDecimal = 0;
    }

    public class BuyInFormModel
    {
        public BidModel bidModel { get; set; }
        public int sid { get; set; }
        public long abt { get; set; }
        public string srName { get; set; }
        public string fRoom { get; set; }
        public int gcId { get; set; }

        public bool iswd { get; set; }
        public bool isReBuy { get; set; }
        public double SeatAmount { get; set; }
        public long bft { get; set; }

        /// <summary>
        /// An int, unlike the bool flags above, so it is not limited to two values.
        /// </summary>
        public int ispb { get; set; }
    }
}
