/*
 * Renders a panel from a QyProtectInfo: a count out of three, two reward slots and one action that
 * depends on the state value. InitData registers the static instance and fills the slots through
 * FindType. It also aims the visible button's UIButtonMessage at QuGan or LinQu, which send
 * "QIYU_PROTECT" notifications with a QyProtectType. A check on the panel's list entry runs half a
 * second after each InitData.
 */
using UnityEngine;
using com.game.common.game.model.vo.qiyu;
using game.util;
using game.facade;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class ProtectGrandmaPanel : MonoBehaviour
{
    static ProtectGrandmaPanel protect;
    /// <summary>
    /// Null until InitData has run at least once; after that, the most recently initialised panel.
    /// </summary>
    public static ProtectGrandmaPanel Instance { get { return protect; } }
    public void InitData(Dictionary d)
    {
        protect = this;
        QyProtectInfo qpInfo = (QyProtectInfo)d["data"];

		// The count is shown against a fixed maximum of three; for example, driveNum 2 reads "2/3"
		// between localized texts. Below three one sprite name is used, and at three or more the
		// other.
		UITools.SetUILabel(this.transform.Find("Label1"),FountController.instance.getInfo(FountController.instance.yibaohucishu)+qpInfo.driveNum+"/3"+FountController.instance.getInfo(FountController.instance.ci));
        if (qpInfo.driveNum < 3)
        {
            this.transform.Find("Sprite (qiyu25)").GetComponent<UISprite>().spriteName = "quganHuC";
        }
        else {
            this.transform.Find("Sprite (qiyu25)").GetComponent<UISprite>().spriteName = "quganHu";
        }

        Transform tran = this.transform.Find("RightPanel");

        // State 1 shows the Qugan group wired to QuGan, state 2 the Linqu group wired to LinQu,
        // and state 3 only the label. Both slots are filled in all three states; any other state
        // changes neither the groups nor the slots.
        if (qpInfo.state == 1)
        {
            tran.Find("Linqu").gameObject.SetActive(false);
            tran.Find("Qugan").gameObject.SetActive(true);
            tran.Find("Label").gameObject.SetActive(false);
            Transform slot1 = tran.Find("slot1");
            FindType(slot1,qpInfo.WuPinID1,qpInfo.num1);
            Transform slot2 = tran.Find("slot2");
            FindType(slot2, qpInfo.WuPinID2, qpInfo.num2);

            UIButtonMessage buttonMessage = tran.Find("Qugan/Button").GetComponent<UIButtonMessage>();
            buttonMessage.target = this.gameObject;
            buttonMessage.functionName = "QuGan";

        }
        else if (qpInfo.state == 2)
        {
            tran.Find("Linqu").gameObject.SetActive(true);
            tran.Find("Qugan").gameObject.SetActive(false);
            tran.Find("Label").gameObject.SetActive(false);
            Transform slot1 = tran.Find("slot1");
            FindType(slot1, qpInfo.WuPinID1, qpInfo.num1);
            Transform slot2 = tran.Find("slot2");
            FindType(slot2, qpInfo.WuPinID2, qpInfo.num2);

            UIButtonMessage buttonMessage = tran.Find("Linqu/Button").GetComponent<UIButtonMessage>();
            buttonMessage.target = this.gameObject;
            buttonMessage.functionName = "LinQu";

        }
        else if (qpInfo.state == 3)
        {
            tran.Find("Linqu").gameObject.SetActive(false);
            tran.Find("Qugan").gameObject.SetActive(false);
            tran.Find("Label").gameObject.SetActive(true);
            Transform slot1 = tran.Find("slot1");
            FindType(slot1, qpInfo.WuPinID1, qpInfo.num1);
            Transform slot2 = tran.Find("slot2");
            FindType(slot2, qpInfo.WuPinID2, qpInfo.num2);
        }
        // Runs the "BaohuUI" list-entry check after a 0.5-second delay instead of immediately.
        DelayManager.instance.delayToFunction(0.5f, () =>
        {
            QiYuControl.Instance.CheckJiaoBiao("qy_protect", this.transform.parent.Find("DraggablePanel/UIGrid/BaohuUI"));
        });
    }
    /// <summary>
    /// Shows the loading state and records the time since startup, as whole seconds, plus isCheck
    /// before sending the QuGan request.
    /// </summary>
    void QuGan(GameObject obj)
    {
        Loading.Instance.isLoading(true);
        Dictionary data = new Dictionary();
        data["type"] =  QyProtectType.QuGan;
        MainUICtroler.BegainTime = (int)Time.realtimeSinceStartup;
        MainUICtroler.isCheck = true;
        Facade.GetInstance(GameFacade.NET_FACADE).SendNotification("QIYU_PROTECT", data);
    }

    void LinQu(GameObject obj)
    {
        // Sets GetGoodsTips.Instance.show_flag before requesting the award.
        GetGoodsTips.Instance.show_flag = true;
        Loading.Instance.isLoading(true);
        Dictionary data = new Dictionary();
        data["type"] = QyProtectType.GetAward;
        Facade.GetInstance(GameFacade.NET_FACADE).SendNotification("QIYU_PROTECT", data);
    }
    /// <summary>
    /// A WuPinID of 0 gives the slot a localized text and a fixed icon, and hides its quality,
    /// count, sprite and hunpo children. Any other id shows those children again and lets
    /// setSoltHelper fill the slot with the id and count.
    /// </summary>
    void FindType(Transform slot,int WuPinID,int num)
    {
        if (WuPinID != 0)
        {
            slot.Find("pinzhi").gameObject.SetActive(true);
            slot.Find("num").gameObject.SetActive(true);
            slot.Find("Sprite").gameObject.SetActive(true);
            slot.Find("hunpo").gameObject.SetActive(true);
            UITools.setSoltHelper(slot, slot.Find("Label"), slot.Find("pinzhi"), UITools.GetQuality1, slot.Find("Texture"), slot.Find("num"),num,WuPinID, 
                slot.Find("hunpo"));
        }
        else {
            UITools.SetUILabel(slot.Find("Label"), "[000000]"+FountController.instance.getInfo(FountController.instance.shenmijiangli));
            UITools.SetUITexture(slot.Find("Texture"),"Icons/icon/wenhao");
            slot.Find("pinzhi").gameObject.SetActive(false);
            slot.Find("num").gameObject.SetActive(false);
            slot.Find("Sprite").gameObject.SetActive(false);
            slot.Find("hunpo").gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Writes the name, a count label such as "X5" for 5, the quality sprite and the texture at the
    /// given path into the slot's children.
    /// </summary>
    void setSlot(Transform slot, string name, int pinzhi, string show,int num)
    {

        UITools.SetUILabel(slot.Find("Label"), name);
        UITools.SetUILabel(slot.Find("num"), "X" + num);

        UITools.SetUISprite(slot.Find("pinzhi"), pinzhi);
        UITools.SetUITexture(slot.FindChild("Texture"), show);
    }
	/// <summary>
	/// Toggles the parent object, so the whole container around the panel is shown or hidden.
	/// </summary>
	public void isShow(bool bl){
		this.transform.parent.gameObject.SetActive(bl);
	}
}
