namespace GalneNor.Forms
{
    /// <summary>
    /// The ERP's open sales orders (TRCODE 1): the purchase order list, each order turned into a
    /// sales dispatch through FormSiparisToSatis.
    /// </summary>
    public class fListSalesOrder : FormOnlineAlisSiparis
    {
        public fListSalesOrder()
        {
            this.satis = true;
            this.Text = "Sipariş K. Satış";
            this.cmdAlisaCevir.Text = "Satışa Çevir";
        }
    }
}
