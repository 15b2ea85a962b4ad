/*
 * Decodes EnYuan messages from the server. A leading subtype byte selects a case, and the
 * GetSystemInfo and GetAward cases turn the payload into a game.util.Dictionary posted as
 * ENYUAN_FRUSH on the POP facade, with a "type" key telling listeners which shape "data" holds.
 * The loading indicator is hidden after the switch whatever the subtype, including subtypes that
 * have no case.
 */
using com.game.net;
using System.Collections.Generic;

public class EnYuanServer:IService
{
    const int GetSystemInfo = 1;
    const int GetPerson = 2;
    const int GetZhanBao = 3;
    const int GetAward = 4;
    const int SingleSystem = 5;
    const int SingleZhanBao = 6;
    const int AddPerson = 7;
    const int DeletePerson = 8;

    public void processMessage(IByteBuffer data)
    {
        game.log.Log.LogError("en  yuan!!!!!!!");
        int id = data.readByte();
        game.log.Log.LogError("en  yuan!!!!!!!"+id);
        switch (id)
        {
            case GetSystemInfo:
                List<EnYuanSystemInfo> list = new List<EnYuanSystemInfo>();
                // The payload is two count-prefixed lists read back to back, system entries then
                // friends. Each bytesRead must consume exactly its own record, or the second count
                // is taken from the wrong offset. A count of zero gives an empty list.
                int count = data.readByte();
                for (int i = 0; i < count; i++)
                {
                    EnYuanSystemInfo info = new EnYuanSystemInfo();
                    info.bytesRead(data);
                    list.Add(info);
                }
                List<FriendsInfo> list2 = new List<FriendsInfo>();
                int count2 = data.readByte();
                for (int i = 0; i < count2; i++)
                {
                    FriendsInfo info = new FriendsInfo();
                    info.bytesRead(data);
                    list2.Add(info);
                }
                game.util.Dictionary dic = new game.util.Dictionary();
                dic["data_friend"] = list2;
                dic["data"] = list;
                dic["type"] = EnYuanType.GetSystemInfo;
                PureMVC.Patterns.Facade.GetInstance(game.facade.GameFacade.POP_FACADE).SendNotification("ENYUAN_FRUSH", dic);
                break;
            case GetAward:
                game.util.Dictionary dic1 = new game.util.Dictionary();
                dic1["data"] = data.readBoolean();
                dic1["type"] = EnYuanType.GetAward;
                PureMVC.Patterns.Facade.GetInstance(game.facade.GameFacade.POP_FACADE).SendNotification("ENYUAN_FRUSH", dic1);
                break;
           
        }
        PureMVC.Patterns.Facade.GetInstance(game.facade.GameFacade.POP_FACADE).SendNotification("SHOW_HIDE_LOADING", false);
    }
}
