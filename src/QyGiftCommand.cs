/*
 * Encodes gift requests under leading byte 44, writing a sub-command byte and the gift id as a UTF
 * string, plus an index byte for award claims. Paired types share wire bytes (both opens use 2,
 * both award claims 3, both rankings 4), so the packets are identical; only the QyGiftType handed
 * to the response object separates them when the reply returns. The loading indicator is shown
 * after the switch, even for a type no case handles.
 */
using com.game.net;
using game.controller;
using game.facade;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class QyGiftCommand : NetBaseCommand
{
    public QyGiftCommand()
    {
    }

    public override void execute(INotification notification)
    {
        game.util.Dictionary dic = (game.util.Dictionary) notification.Body;
        QyGiftType type = (QyGiftType) ((int)dic["type"]);

        IByteBuffer buffer = getByteBuffer();
        string id = string.Empty;
        buffer.writeByte(44);

        switch (type)
        {
            case QyGiftType.Open:
                buffer.writeByte(2);
                // The id is written via ToString, so any value stored under "id" is accepted.
                id = dic["id"].ToString();
                buffer.writeUTF(id);
                getConnect().sendBlock(buffer, new QyGiftOpenResponse(QyGiftType.Open), 2);
                break;
            case QyGiftType.GetAward:
                buffer.writeByte(3);
                id = dic["id"].ToString();
                buffer.writeUTF(id);
                // Unlike the id, "index" must be a boxed int, and it is sent as a single byte.
                int index = (int)dic["index"];
                buffer.writeByte(index);
                getConnect().sendBlock(buffer, new QyGiftGetAwardResponse(QyGiftType.GetAward), 2);
                break;
            case QyGiftType.GetPaiHangBang:
                buffer.writeByte(4);
                id = dic["id"].ToString();
                buffer.writeUTF(id);
                getConnect().sendBlock(buffer, new QyGetPaihangbangResponse(QyGiftType.GetPaiHangBang), 2);
                break;
            // Same bytes as Open; the XiaoFei type travels only with the response object.
            case QyGiftType.OpenXiaoFei:
                buffer.writeByte(2);
                id = dic["id"].ToString();
                buffer.writeUTF(id);
                getConnect().sendBlock(buffer, new QyGiftOpenResponse(QyGiftType.OpenXiaoFei), 2);
                break;
            // Same bytes as GetAward; only the response type differs.
            case QyGiftType.GetAwardXiaoFei:
                buffer.writeByte(3);
                id = dic["id"].ToString();
                buffer.writeUTF(id);
                int index1 = (int)dic["index"];
                buffer.writeByte(index1);
                getConnect().sendBlock(buffer, new QyGiftGetAwardResponse(QyGiftType.GetAwardXiaoFei), 2);
                break;
            case QyGiftType.GetPaiHangBangXiaoFei:
                buffer.writeByte(4);
                id = dic["id"].ToString();
                buffer.writeUTF(id);
                getConnect().sendBlock(buffer, new QyGetPaihangbangResponse(QyGiftType.GetPaiHangBangXiaoFei), 2);
                break;
        }

        ((Facade)Facade.GetInstance(GameFacade.POP_FACADE)).SendNotification("SHOW_HIDE_LOADING", true);
    }
}
