/*
 * A model whose three percentage properties always return zero.
 */
namespace RMSWEBNEW
{
    public class MainviewNew
    {
        public double MtmPer { get { return 0d; } }

        public decimal MarginPer { get { return 0.00m; } }

        public double CashValuePer { get { return 0d; } }
    }
}
