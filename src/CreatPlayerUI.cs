/*
 * Runs a two-panel character creation screen. The "create" panel takes a name and sends a role
 * creation request. The "select" panel lists the disciples it is given and sends the chosen one.
 * Items are named "diZiItem" plus their index. CheckBoxClick parses that index back into
 * selectFirst, which SendCreateFirstDiZi then uses. Each request goes out as a NetFacade
 * notification.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using game.facade;
using game.facade.net;
using game.util;

public class CreatPlayerUI : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so the last instance to wake is the one kept.
    /// </summary>
    public static CreatPlayerUI Instance = null;
    public UILabel inviteCode;
    public UIInput campName;
    private GameObject children0;
	private GameObject children1;
    private DiZiData[] dizi;
    /// <summary>
    /// Index into dizi of the chosen disciple. It stays -1 until ChangeToSelectDisciple lays out at
    /// least two items.
    /// </summary>
    private int selectFirst = -1;

	void Awake()
	{
        Instance = this;
        children0 = transform.Find("create").gameObject;
        children1 = transform.Find("select").gameObject;
        UIEventListener.Get(children0.transform.Find("ButtonCreate").gameObject).onClick = go => Create();
        UIEventListener.Get(children0.transform.Find("ButtonRandom").gameObject).onClick = go => Random();
        UIEventListener.Get(children1.transform.Find("ButtonEnter").gameObject).onClick = go => SendCreateFirstDiZi();
	}

    public void Create()
    {
        // A blank or whitespace-only name shows a message and sends nothing.
        if (campName.text.Trim() == string.Empty)
        {
            SystemInfoControl.Instance.ShowInfo(FountController.GetSelf().getInfo(FountController.GetSelf().CreatPlayerUI_wanjianicheng));
            return;
        }
        // Only the name comes from input: trimmed, then passed through SensitiveScreen
        // replacement. The other role fields are fixed values.
        string str = SensitiveScreen.instance.replaceInputStr(campName.text.Trim());
        Dictionary arg = new Dictionary();
        arg.Add("roleName", str);
        arg.Add("campId", 1);
        arg.Add("mid", 0);
        arg.Add("sex", 0);
        arg.Add("headId", 1);
        arg.Add("selectLine", 1);
        NetFacade.GetInstance().SendNotification(NetFacadeCMD.CREATE_ROLE_C, arg);
        Loading.Instance.isLoading(true);
    }

    public void Random()
    {
        // The callback travels inside the notification under "callback", and whatever string it
        // receives replaces the input text.
        Action<string> setName = (result) =>
        {
            campName.text = result;
        };
        RequestPlayerNameFromServer(setName);
    }

    public static void RequestPlayerNameFromServer(Action<string> result)
    {
        Dictionary parms = new Dictionary();
        parms["callback"] = result;
        NetFacade.GetInstance().SendNotification(NetFacadeCMD.REQUEST_NAME, parms);
    }

    public void ChangeToSelectDisciple(DiZiData[] d)
    {
        dizi = d;
        Debug_our.LogError(">>>>>>>>>>>>1111111111<<<<<<<<<");
        ChangePanel(1);
        Debug_our.LogError(">>>>>>>>>>>>2222222222<<<<<<<<<");
        Debug_our.LogError(children0.activeSelf);
        Debug_our.LogError(children0.activeInHierarchy);
        Debug_our.LogError(children1.activeSelf);
        Debug_our.LogError(children1.activeInHierarchy);
        GameObject a = (GameObject)Resources.Load("UI/FDiscipleItem");
        Debug_our.LogError(">>>>>>>>>>>>3333333333<<<<<<<<<");
        // Items are spaced 280 units apart from -310, so three disciples sit at x = -310, -30 and
        // 250. CheckBoxClick and UnSelectAllDiZi find items by the "diZiItem"+i name, so that
        // naming must stay in step.
        for (int i = 0; i < d.Length; i ++) 
		{
            Transform b = (Transform)GameObject.Instantiate(a.transform, Vector3.zero, Quaternion.identity);
            b.GetComponent<FDiscibleCheckBox>().parent = gameObject;
            b.parent = children1.transform;
            b.gameObject.SetActive(true);
            b.localPosition = new Vector3(-310 + 280 * i, 0, -2);
            b.localRotation = Quaternion.identity;
            b.localScale = Vector3.one;
            b.name = "diZiItem" + i;
            b.GetComponent<FDiscibleCheckBox>().SetData(d[i]);
            b.GetComponent<FDiscibleCheckBox>().ChangeDes(i);
            // Only index 1 is preselected. With a single disciple, selectFirst stays -1 until a
            // click.
            if (i == 1) // 第二个的时候默认就选中第二个
            {
                selectFirst = 1;
                b.GetComponent<FDiscibleCheckBox>().Select();
            }
		}
        Debug_our.LogError(">>>>>>>>>>>>444444444444444444<<<<<<<<<");
    }

	/**
	 * 切换到创建弟子界面
	 */
	public void ChangeToCreateShool()
	{
        ChangePanel(0);
		Random();
	}

    private void ChangePanel(int index)
    {
        Debug_our.LogError("index>111>>>>>>"+index);
        if (index == 0)
        {
            children0.SetActive(true);
            children1.SetActive(false);
        }
        else if (index == 1)
        {
            children0.SetActive(false);
            children1.SetActive(true);
        }
        Debug_our.LogError(children0.activeSelf);
        Debug_our.LogError(children0.activeInHierarchy);
        Debug_our.LogError(children1.activeSelf);
        Debug_our.LogError(children1.activeInHierarchy);
        Debug_our.LogError("index>333>>>>>>" + index);
    }

    /// <summary>
    /// 点击的弟子CheckBox
    /// </summary>
    /// <param name="name"></param>
    public void CheckBoxClick(String name)
    {
        // The suffix after "diZiItem" must be numeric, e.g. "diZiItem2" gives 2. Clicking the item
        // already chosen returns early, so a click cannot clear the selection.
        int id = Convert.ToInt16(name.Replace("diZiItem", string.Empty));
        if (selectFirst == id)
        {
            return;
        }
        else
        {
            // Every item is unselected first, then the clicked box is toggled and its index
            // recorded as the new choice.
            UnSelectAllDiZi();
            GameObject clickGameObject = children1.transform.Find(name).gameObject;
            FDiscibleCheckBox fDiscibleCheckBox = clickGameObject.GetComponent<FDiscibleCheckBox>();
            if (fDiscibleCheckBox.isSelect)
            {
                fDiscibleCheckBox.UnSelect();
            }
            else
            {
                fDiscibleCheckBox.Select();
            }
            selectFirst = id;
        }
    }

    public void SendCreateFirstDiZi()
    {
        // Sends the id of dizi[selectFirst], so a disciple must have been selected or preselected
        // first.
        Facade.GetInstance(GameFacade.NET_FACADE).SendNotification(NetFacadeCMD.CREATE_FIRST_DIZI, dizi[selectFirst].id);
        Loading.Instance.isLoading(true, 40f, "CreatPlayerUI");
    }

    private void UnSelectAllDiZi()
    {
        // Looks items up by index from 0 to dizi.Length - 1, which assumes one child per disciple.
        for (int i = 0; i < dizi.Length; i++)
        {
            GameObject clickGameObject = children1.transform.Find("diZiItem" + i).gameObject;
            clickGameObject.GetComponent<FDiscibleCheckBox>().UnSelect();
        }
    }
}
