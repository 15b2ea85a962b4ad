//突破每层一条记录；境界级别根据gradeID推断
public class GradeCostData{
    //当前境界id（如果等于100，意味着该等级可突破，每个大境界第一层有这个，可突破表示该级别下的完整突破需求；2重）
    public int gradeID;
    //该等级突破所需的道具（意味当前道具突破到下一道行后，需要的突破道具）
    public string cost;
    //所需破招数量
    public int soulcost_num;
    //突破需要的机缘等级需求(比如突破需求表，今日机缘达到1级与2级对象什么道行的突破需求不同)
    public int ability_lv;
}
