/// <summary>
/// Server reply with rename card pricing: ItemId, Cash and a ProductId string. They are written and
/// read in that order, and both ends must keep the same order. PlayerSystem.G2CResRenameCardPrice
/// passes them to an open Panel_CHangeName in the order ItemId, ProductId, Cash.
/// </summary>
public class G2CResRenameCardPriceMessage : XDatagramMessage
{ 
        public int ItemId;
        /// <summary>
        /// #钻石
        /// </summary>
        public int Cash;
        /// <summary>
        /// #商品Id(区分不同平台)
        /// </summary>
        public string ProductId;

        public G2CResRenameCardPriceMessage()
        {
            
        }
        
        public override short MessageId
        {
            get { return (short) EG2CPlayerSystem.ResRenameCardPrice; }
        }

        public override void Deserialize(XDatagramReader r)
        {
                r.Read(out ItemId);
                r.Read(out Cash);
                r.Read(out ProductId);
            
        }
        
        public override void Serialize(XDatagramWriter w)
        {
                w.Write(ItemId);
                w.Write(Cash);
                w.Write(ProductId);
            
        }
}   
