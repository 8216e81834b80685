/*
 * Holds one redemption history entry as a SmartFox serializable type. date, amount, crDr and
 * remark are private and are reached only through their get and set pairs, which store and return
 * values unchanged. Strings that are never set stay null, and amount stays 0.
 */
using System;
using Sfs2X.Protocol.Serialization;

namespace mtt
{
    public class RedemptionHistory: SerializableSFSType
    {
        private String date;
        private double amount;
        private String crDr;
        private String remark;
        
        public String getDate()
        {
            return date;
        }

        public void setDate(String date)
        {
            this.date = date;
        }

        public double getAmount()
        {
            return amount;
        }

        public void setAmount(double amount)
        {
            this.amount = amount;
        }

        public String getCrDr()
        {
            return crDr;
        }

        public void setCrDr(String crDr)
        {
            this.crDr = crDr;
        }

        public String getRemark()
        {
            return remark;
        }

        public void setRemark(String remark)
        {
            this.remark = remark;
        }
    }
}
