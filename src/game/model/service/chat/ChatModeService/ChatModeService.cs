/*
 * Handles chat-module messages (module 28 in ServiceManager). The first byte chooses one of four
 * cases: an announcement, a single world-chat line, the initial batch of world-chat lines, or a
 * list of badge counts. Each case reads its fields from the buffer in a fixed order and forwards
 * them to the pop-up facade. Unknown sub-commands are ignored. chater and JiaobiaoFrushData are
 * the plain records carried by these notifications.
 */
using System.Collections.Generic;
using PureMVC.Patterns;
using com.game.net;
using game.facade;
using game.util;
using game.log;

namespace game.model.service.chat.ChatModeService
{
    public class ChatModeService : IService
    {

        #region 协议
        /// <summary>
        /// 公告。获取时间
        /// </summary>
        private const int GONGGAO_CMD = 100;

        /// <summary>
        /// 世界聊天
        /// </summary>
       private const int SHIJIE_CMD = 1;


       /// <summary>
       /// Sub-command 2: the batch of chat lines that arrives when chat starts, forwarded as
       /// "CHAT_INIT".
       /// </summary>
       private const int ChatInit = 2;


       /// <summary>
       /// Sub-command 20: a list of id and count pairs, forwarded as "FrushJiaoBiao".
       /// </summary>
       private const int JiaoBiao = 20;

        #endregion

        public ChatModeService()
        {
           
        }

        #region IService 成员

        public void processMessage(IByteBuffer data)
        {
            // An unknown sub-command falls through the switch and leaves the rest of the buffer
            // unread.
            int datacmd = data.readByte();

            switch (datacmd)
            {
                case GONGGAO_CMD:
                    gongGaoFun(data);
                    break;
                case SHIJIE_CMD:
                    shiJieLiaoTian(data);
                    break;
                case ChatInit:
                    ChatInitFrush(data);
                    break;
                case JiaoBiao:
                    JiaobiaoFrush(data);
                    break;
            }
        }

        /// <summary>
        /// 公告
        /// </summary>
        /// <param name="data"></param>
        private void gongGaoFun(IByteBuffer data)
        {
            // The whole payload is a language response. It is shown as a system window and its
            // contLast text is logged.
            LanguageData cmd = LanguageKit.getLanguageReponse(data);

            NoticeManager.sendSysWindow(cmd);

            Log.log("公告信息：" + cmd.contLast);
        }
        /// <summary>
        /// 世界聊天
        /// </summary>
        /// <param name="data"></param>
        private void shiJieLiaoTian(IByteBuffer data)
        {
            int Id = data.readInt();    //  [ 代表查询会话id]
            string name = data.readUTF();//[ 玩家姓名]
            int have = data.readByte();//[1是有vip 0没有]
            string count = data.readUTF(); //chat内容 [代表对话内容] @#战报分享，从1开始

           

            // The field order matches ChatInitFrush, which reads the same four fields for each
            // line.
            chater chat = new chater();
            chat.roleId=Id ;
            chat.roleName=name ;
            chat.vipLevel=have ;
            chat.count=count ;

            Facade.GetInstance(GameFacade.POP_FACADE).SendNotification("CHAT_FRUSH", chat);
        }
        /// <summary>
        /// 世界聊天 协议初始化
        /// </summary>
        /// <param name="data"></param>
        private void ChatInitFrush(IByteBuffer data) 
        {


            List<chater> ChatDatas = new List<chater>();
            // A count of 0 still sends "CHAT_INIT", with an empty list. A count of 3 reads three
            // chater records in sequence.
            int shijieChatnumber = data.readByte();//消息数量
            for (int i = 0; i < shijieChatnumber; i++)
            {
                chater temp = new chater();
                temp.roleId = data.readInt();
                temp.roleName = data.readUTF();
                temp.vipLevel = data.readByte();
                temp.count = data.readUTF();
                ChatDatas.Add(temp);
            }
            //代表查询会话id]
            //[玩家姓名]
            //byte[1是有vip 0没有]
            //string[代表对话内容] @#战报分享，从1开始]

            Log.log(string.Empty);



            Facade.GetInstance(GameFacade.POP_FACADE).SendNotification("CHAT_INIT",ChatDatas);
        }




        private void JiaobiaoFrush(IByteBuffer data)
        { 

            List<JiaobiaoFrushData> Datas = new List<JiaobiaoFrushData>();

            int chatnumber = data.readByte();//消息数量
            // Each entry is an int id followed by a byte count. A count of 2 reads id, count, id,
            // count.
            for (int i = 0; i < chatnumber; i++)
            {
                JiaobiaoFrushData temp = new JiaobiaoFrushData();
                temp.id = data.readInt();
                temp.Numbers = data.readByte();
                Datas.Add(temp);
            }



            Facade.GetInstance(GameFacade.POP_FACADE).SendNotification("FrushJiaoBiao", Datas);



        }

        #endregion
    }
}


/// <summary>
/// 聊天数据存储结构
/// </summary>
public class chater
{
    /// <summary>
    /// Fields are listed in the same order they are read from the buffer.
    /// </summary>
    public int roleId;
    public string roleName;
    public int vipLevel;
    public string count;
}

/// <summary>
/// One badge entry: id is read as an int and Numbers as a byte.
/// </summary>
public class JiaobiaoFrushData
{
    public int id;
    public int Numbers;
}
