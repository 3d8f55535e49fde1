namespace GalneNor.Sistem
{
    /// <summary>
    /// The jobs the menu offers. Tanimsiz marks submenu entries; the names are kept in the
    /// settings file with the user's shortcuts.
    /// </summary>
    public enum enumProcess
    {
        Tanimsiz = 0,
        exit, kisayollar, register, upgrade,
        server_settings, user_settings, printer_settigns, keyboard_settings, companySettings,
        card_update, bilgi_Gonder, fiyat_Gor, malzeme_bilgisi,
        nakit_tahsilat, cek_tahsilat, senet_tahsilat,
        sayim, talepli_Ambar_Transferi, ambar_Transfer_Fisi, fire_Fisi, sarf_Fisi, devir_Fisi,
        siparis_Kontrollu_Alis, alis_Irsaliye, alis_iade_irsaliyesi,
        satis_Siparisi, siparis_Kontrollu_Satis, satis_Irsaliye, satis_iade_irsaliyesi, konsinye_Cikis_Irsaliye,
        fason_Cikis, fason_Giris,
        uretim_malzeme_toplama_emirleri, hizli_uretim_fisi,
        toplama_emirleri, toplama_kontrolu, arac_yukleme
    }
}
