using UnityEngine;

/// <summary>
/// A card on the first-disciple screen: a checkbox that shows the disciple it offers and one of
/// three temperaments. Clicking it reports its name to the parent's CheckBoxClick.
/// </summary>
public class FDiscibleCheckBox : FCheckBox
{
    public void SetData(DiZiData data)
    {
        transform.Find("name").GetComponent<UILabel>().text = KindUtil.getQualityColor(data.quality) + data.name + "[-]";
        transform.Find("attr").GetComponent<UILabel>().text = data.attrStr;
        UITexture texture = transform.Find("show").GetComponent<UITexture>();
        texture.mainTexture = Resources.Load("role/" + data.showId + "/" + data.showId + "_shenti") as Texture2D;
        texture.MakePixelPerfect();
    }

    /// <summary>
    /// The card's position picks its temperament: 0 pure, 1 persistent, 2 impulsive.
    /// </summary>
    public void ChangeDes(int index)
    {
        string des = string.Empty;
        switch (index)
        {
            case 0:
                des = FountController.instance.getInfo(FountController.instance.FDiscibleCheckBox_chunjie);
                break;
            case 1:
                des = FountController.instance.getInfo(FountController.instance.FDiscibleCheckBox_zhizhuo);
                break;
            case 2:
                des = FountController.instance.getInfo(FountController.instance.FDiscibleCheckBox_chongdong);
                break;
        }
        transform.Find("des").GetComponent<UILabel>().text = des;
    }

    void OnClick()
    {
        Click();
    }
}
