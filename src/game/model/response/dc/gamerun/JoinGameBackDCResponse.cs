/*
 * Handles the server's reply after joining the game, whose body is a ZIP archive holding the
 * serialized player data. The body is unpacked into a new buffer and parsed into a new
 * SchoolInfoVO, which becomes the HERO_PLAYER_INFO proxy data. Notifications are then sent to the
 * pop facade. When the join completes a reconnect, the reconnect flags are cleared so the
 * PingDCResponse timer can see success and stop.
 */
namespace game.model.response.dc.gamerun
{
    using com.game.net;
    using com.game.net.game.controller.gamerun;
    using game.facade;
    using game.facade.data;
    using game.log;
    using game.model.proxy;
    using game.model.proxy.roles;
    using game.model.service.codeKit;
    using game.model.vo.HeroPlayer;
    using game.util;
    using ICSharpCode.SharpZipLib.Zip;
    using PureMVC.Interfaces;
    using PureMVC.Patterns;
    using System;
    using System.IO;

    internal class JoinGameBackDCResponse : BaseResponse
    {
        /// <summary>
        /// Set by the constructor; when true, FIRST_TIME_CREATE is sent after parsing.
        /// </summary>
        private bool my_isFirstTimeCreater;

        public JoinGameBackDCResponse(bool isFirstTimeCreate = false)
        {
            my_isFirstTimeCreater = isFirstTimeCreate;
        }

        public override void onFault(IByteBuffer data)
        {
            LanguageData _re = LanguageKit.getLanguageReponse(data);
            NoticeManager.sendSysWindow(_re);
            PingDCResponse.getSelf().backFault();
        }

        public override void onSuccess(IByteBuffer data)
        {
            Log.LogError("进入游戏成功,我收到 服务端发来的数据啦，我要序列化");
            try
            {
                // Takes every remaining byte, so the whole body is treated as one archive.
                byte[] bytes = data.readBytes(data.available());
                byte[] fileBytes = null;
                // Get the file from the ZIP
                using (MemoryStream memoryStream = new MemoryStream(bytes))
                {
                    using (ZipInputStream zipInputStream = new ZipInputStream(memoryStream))
                    {
                        ZipEntry zipEntry;
                        // Read ZIP file
                        while ((zipEntry = zipInputStream.GetNextEntry()) != null)
                        {
                            // Only the file-name part is used. It must parse as an integer giving
                            // the number of bytes to read from the entry; a non-numeric name
                            // throws and ends in the catch block.
                            string entryFilename = Path.GetFileName(zipEntry.Name);
                            if (entryFilename != string.Empty)
                            {
                                // Unpack the file
                                int remaining = int.Parse(entryFilename);
                                using (MemoryStream entryStream = new MemoryStream())
                                {
                                    byte[] buffer = new byte[4096];
                                    int read;
                                    // Example: an entry named 5000 is read as 4096 bytes and then
                                    // 904, stopping when remaining reaches zero or the entry ends.
                                    while (remaining > 0 && (read = zipInputStream.Read(buffer, 0, Math.Min(buffer.Length, remaining))) > 0)
                                    {
                                        entryStream.Write(buffer, 0, read);
                                        remaining -= read;
                                    }
                                    // Each entry overwrites fileBytes, so the last entry with a
                                    // file name is the one that gets parsed.
                                    fileBytes = entryStream.ToArray();
                                }
                            }
                        }
                        // The new buffer replaces data, so bytesRead below reads the unpacked
                        // bytes rather than the compressed ones.
                        data = ByteBufferFactory.getNewByteBuffer(fileBytes.Length);
                        data.writeBytes(fileBytes, 0, fileBytes.Length);
                    }
                }
            }
            catch (Exception e)
            {
                // On any exception, including an archive with no named entry, the error is logged
                // and data still refers to the original buffer.
                UnityEngine.Debug.LogError("Exception: " + e.Message);
            }
            // Turns ping counting back on so that PingDCResponse.run can detect the next
            // disconnect.
            PingDCResponse.ListenFlag = true;
            SchoolInfoVO _schoolInfoVo = new SchoolInfoVO();
            IProxy _proxy = DataFacade.GetInstance().RetrieveProxy(ProxyName.HERO_PLAYER_INFO);
            _proxy.Data = _schoolInfoVo;
            _schoolInfoVo.bytesRead(data);
            INotifier _notifier = Facade.GetInstance(GameFacade.POP_FACADE);
            _notifier.SendNotification("1", 1);
            if (my_isFirstTimeCreater)
            {
                _notifier.SendNotification("FIRST_TIME_CREATE", null);
            }
            // All three must hold: a reconnect was in progress, the new connection succeeded and
            // the new game server has registered. Clearing isNewConnect lets the next
            // PingDCResponse tick hide the loading panel and reset, and the return skips the
            // second notification.
            if (CodeKitService.NewConnectionSucess && (Login.getInstance().isNewConnect) && ConnectServerAgainCommand.newGameServerHadRegister)
            {
                Log.RuntimeLog(new object[] { "终极重置 连接设置！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！" });
                Log.RuntimeLog(new object[] { "---------------------------------------------------------------------------------7" });
                Login.getInstance().isNewConnect = false;
                ConnectServerAgainCommand.newGameServerHadRegister = false;
                return;
            }
            _notifier.SendNotification("1", 2);
        }
    }
}
