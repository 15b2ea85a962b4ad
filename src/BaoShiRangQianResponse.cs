/// <summary>
/// Handles the server's reply to a BaoShiRangQian request. A failure shows the server's message in
/// a system window and hides the loading indicator. A success reads one boolean and forwards it to
/// the equip facade as EQUIP_BAOSHI_RANGQIAN.
/// </summary>
internal class BaoShiRangQianResponse : com.game.net.BaseResponse
{
    public BaoShiRangQianResponse()
    {
    }

    public override void onFault(com.game.net.IByteBuffer data)
    {
        game.log.Log.LogError("onFault");
        LanguageData languageReponse = game.util.LanguageKit.getLanguageReponse(data);
        game.util.NoticeManager.sendSysWindow(languageReponse);
        PureMVC.Interfaces.INotifier notifier = PureMVC.Patterns.Facade.GetInstance(game.facade.GameFacade.POP_FACADE);
        notifier.SendNotification("SHOW_HIDE_LOADING", false);
    }

    public override void onSuccess(com.game.net.IByteBuffer data)
    {
        game.log.Log.LogError("onSuccess");
        bool flag = data.readBoolean();
        PureMVC.Interfaces.INotifier notifier = PureMVC.Patterns.Facade.GetInstance("EQUIP_FACADE");
        notifier.SendNotification("EQUIP_BAOSHI_RANGQIAN", flag);
    }
}
