/*
 * Keeps the hero's equipment collection in sync with the server. The first byte selects add,
 * remove or upgrade. Add and upgrade read an EquipVO2 from the buffer and store it under its
 * onlyId. Remove deletes by id and then tells "EQUIP_FACADE" with "EQUIP_SELL". An upgrade also
 * copies the new level, basic attributes and star level into every disciple's equipped item with
 * the same onlyId, then sends "EQUIP_LEVEL" with the stored record.
 */
using com.game.net;
using game.facade.data;
using PureMVC.Patterns;
using game.model.proxy;
using com.game.common.game.model.vo.equip;
using game.model.vo.HeroPlayer;
using game.log;
using game.facade;
using System.Collections.Generic;
using game.util;

internal class EquipBagServer : com.game.net.IService
{
    /// <summary>
    /// Sub-command 1 stores through Add, unlike LEVEL, which assigns through the indexer.
    /// </summary>
    public const int ADD_EQUIP = 1;

    public const int REM_EQUIP = 2;

    public const int LEVEL = 3;
    public EquipBagServer()
    {

    }
    public void processMessage(IByteBuffer data)
    {
        SchoolInfoVO pVO = (SchoolInfoVO)DataFacade.GetInstance().RetrieveProxy(ProxyName.HERO_PLAYER_INFO).Data;

        int cmd = data.readByte();
        Log.log("id Equip add================================ " + cmd);
        switch (cmd)
        {
            case ADD_EQUIP:

                if (pVO != null)
                {
                    EquipVO2 ev = new EquipVO2();
                    ev.bytesRead(data);

                    pVO.equipList.Add(ev.onlyId, ev);
                }


                break;
            case REM_EQUIP:
                 if (pVO != null)
                {
                    // An int precedes the long id on the wire. It is read so that onlyId comes
                    // from the right position.
                    int Num = data.readInt();
                    long onlyId = data.readLong();
                    pVO.equipList.Remove(onlyId);
                }

                 // Sent even when pVO is null and nothing was read from the buffer.
                 Facade.GetInstance("EQUIP_FACADE").SendNotification("EQUIP_SELL");
                break;
             case LEVEL:
                // The record is read before the null check, so the buffer is consumed in either
                // case.
                EquipVO2 ev2 = new EquipVO2();
                ev2.bytesRead(data);
                if (pVO == null) break;
                // Stores ev2 under its onlyId. The log line and notification below read it back
                // from here.
                pVO.equipList[ev2.onlyId] = ev2;

                if (pVO.diZiList != null)
                {
                    int pidnum = pVO.diZiList.Count;
                   
                    Log.log("++++++++++++装备升级了 !!! 唯一id" + ev2.onlyId + "装备等级" + ev2.lv + "+++++++++++++++++++++++++++++++++" + ev2.starTaoLv);
                    //更改装备信息
                    foreach (KeyValuePair<int, HeroPlayerInfoVO> playpair in pVO.diZiList)
                    {                       
                        if (playpair.Value.equip != null)
                        {
                            for (int i = 0; i < playpair.Value.equip.Count; i++)
                            {
                                if (playpair.Value.equip[i].onlyId == ev2.onlyId)
                                {
                                    playpair.Value.equip[i].lv = ev2.lv;
                                    playpair.Value.equip[i].listBasic = ev2.listBasic;
                                    playpair.Value.equip[i].starLv = ev2.starLv;
                                }
                            }
                        }
                    }
                   
                   
                    
                }
                Log.log("++++++++++++装备升级了 !!! 唯一id" + ev2.onlyId + "装备等级" + ev2.lv + "+++++++++++++++++++++++++++++++++" + pVO.equipList[ev2.onlyId].starTaoLv);
                DebugForGame.Log("更新返回");
                // Sends the object now stored in equipList under ev2.onlyId.
                Facade.GetInstance("EQUIP_FACADE").SendNotification("EQUIP_LEVEL",pVO.equipList[ev2.onlyId]);
                break;      

               
           
        }
    }
}
