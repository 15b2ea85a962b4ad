/*
 * An instance reacts only to the one notification whose name equals the key it was built with,
 * although it registers interest in four names. Every case does the same thing. A type 1
 * ZhuShouInfoVO goes to ZhuShouController.ZhuShouUpData. A type 2 VO is wrapped in a one-element
 * object array and passed to UpdateAndData. Other types, other body types and a null controller
 * instance are ignored.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using System.Collections.Generic;

public class ZhuShouMeDiator : Mediator
{
    public ZhuShouMeDiator(string key)
    {
        // The key doubles as the notification filter in HandleNotification, so it should be one of
        // the four interest names.
        m_mediatorName = key;
    }

    public override List<string> ListNotificationInterests
    {
        get
        {
            // A new list is built on every read.
            List<string> list = new List<string>();
            list.Add("ZhuShouLingQu");
            list.Add("ZhuShouGengXin"); 
            list.Add("ZhuShouZengJia"); 
            list.Add("ZhuShouYiChu");
            return list;
        }
    }

    public override void HandleNotification(INotification notification)
    {
        // Example: an instance created with "ZhuShouYiChu" returns here for the other three names.
        if (m_mediatorName != notification.Name)
        {
            return;
        }
        if (notification.Body is com.game.common.game.ZhuShou.ZhuShouInfoVO)
        {
            com.game.common.game.ZhuShou.ZhuShouInfoVO infoVo = notification.Body as com.game.common.game.ZhuShou.ZhuShouInfoVO;
            switch (notification.Name)
            {
                case "ZhuShouLingQu":

                    if (ZhuShouController.instance != null)
                    {
                        if (infoVo.type == 1)
                        {
                            ZhuShouController.instance.ZhuShouUpData(infoVo);
                        }
                        else if (infoVo.type == 2)
                        {
                            // UpdateAndData takes an object array, so the single VO is wrapped.
                            List<object> list = new List<object>();
                            list.Add(infoVo);
                            ZhuShouController.instance.UpdateAndData(list.ToArray());
                        }
                    }
                    break;
                case "ZhuShouGengXin": //更新

                    if (ZhuShouController.instance != null)
                    {
                        if (infoVo.type == 1)
                        {
                            ZhuShouController.instance.ZhuShouUpData(infoVo);
                        }
                        else if (infoVo.type == 2)
                        {
                            List<object> list = new List<object>();
                            list.Add(infoVo);
                            ZhuShouController.instance.UpdateAndData(list.ToArray());
                        }
                    }
                    break;
                case "ZhuShouZengJia"://添加

                    if (ZhuShouController.instance != null)
                    {
                        if (infoVo.type == 1)
                        {
                            ZhuShouController.instance.ZhuShouUpData(infoVo);
                        }
                        else if (infoVo.type == 2)
                        {
                            List<object> list = new List<object>();
                            list.Add(infoVo);
                            ZhuShouController.instance.UpdateAndData(list.ToArray());
                        }
                    }
                    break;
                case "ZhuShouYiChu"://移除

                    if (ZhuShouController.instance != null)
                    {
                        if (infoVo.type == 1)
                        {
                            ZhuShouController.instance.ZhuShouUpData(infoVo);
                        }
                        else if (infoVo.type == 2)
                        {
                            List<object> list = new List<object>();
                            list.Add(infoVo);
                            ZhuShouController.instance.UpdateAndData(list.ToArray());
                        }
                    }
                    break;
            }
        }
    }
}
