/// <summary>
/// One parsed level row. weiZhi1 to weiZhi7 and zhenFaId hold -1 when their cells were empty,
/// jingYanBiLi and yinLiangBiLi stay null for empty cells, and boss is true only for "1".
/// </summary>
public class XiaoGuanQiaData {
    public int id;
    public string name;
    public string miaoShu;
    public int qianXuId;
    public int houXuId;
    public int guanQiaId;
    public int tiLi;
    public int[] ciShu;
    public int weiZhi1;
    public int weiZhi2;
    public int weiZhi3;
    public int weiZhi4;
    public int weiZhi5;
    public int weiZhi6;
    public int weiZhi7;
    public int zhenFaId;
    public int weiWang;
    public int jingYan;
    public int yinLiang;
    public float[] weiWangBiLi;
    public float[] jingYanBiLi;
    public float[] yinLiangBiLi;
    public int INT;
    public string fuBenTuBiao;
    public string changJing;
    public int shuaXinYuanBao;
    public bool boss;
    public float yaZhi;
    public int dengJiXiaXian;
    public string yinXiao;
}
