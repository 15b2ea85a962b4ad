/*
 * Holds integer ids for six sub-modules and two list display modes, a mediator name, and a
 * writable static field recording the current sub-module, starting at 1.
 */
using System;

public class ZhaoXianFacade
{
    /*小模块Id具体如下*/
    public const int XiaoMoKuai1 = 1;
    public const int XiaoMoKuai2 = 2;
    public const int XiaoMoKuai3 = 3;
    public const int XiaoMoKuai4 = 4;
    public const int XiaoMoKuai5 = 5;
    public const int XiaoMoKuai6 = 6;

    public const int ZhaoXianBangDanMode = 1;
    public const int HuoDangBangDanMode = 2;

    //北向相关MediatorName
    public const String ZhaoXianClent = "ZhaoXianClent";
    /*用于判断桌面显示和榜单显示*/
    public static int CurrentXiaoMoKuai = 1;
}
