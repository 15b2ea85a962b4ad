/*
 * Parses story dialogue rows keyed by a level number and serves them through a singleton. Each row
 * holds a left id, a right id and two maps from a number to text. init builds DataDC, so it must
 * run before getTheData, which checks DataDC on the shared instance. Unlike the other tables, only
 * the first line is treated as a header.
 */
using System;
using System.Collections.Generic;

public class JuQingConfigData
{

    private Dictionary<int,JuQingData> DataDC;

    public JuQingConfigData()
    {
         
    }

    private static JuQingConfigData instance=null;
    public static JuQingConfigData GetSelf()
    {
        if (null==instance)
        {
            instance = new JuQingConfigData();
        }

        return instance;
    }


    public JuQingData getTheData(int bigLevel)
    {
        // DataDC is created only in init, so calling this before init throws
        // NullReferenceException.
        if (GetSelf().DataDC.ContainsKey(bigLevel))
        {
            return DataDC[bigLevel];
        }
        return null;
    }


    public  void init(string[] txts)
    {
        if (null==DataDC)
        {
            DataDC=new Dictionary<int, JuQingData>();
        }
        for (int i = 1; i < txts.Length; i++)
        {

            string[] infos = txts[i].Split('\t');

            // Any row without exactly five columns stops the whole load, so later rows are never
            // read. A blank line splits into one column, so nothing after it is loaded.
            if (infos.Length!=5)
            {
                return;
            }

            JuQingData d=new JuQingData();

            d.BigLevel = System.Convert.ToInt32(infos[0]);

            d.LeftID= System.Convert.ToInt32(infos[1]);
            d.RightID = System.Convert.ToInt32(infos[2]);

            string[] lefts = infos[3].Split('#');

            // Piece 0, the text before the first '#', is skipped. In each other piece, the leading
            // digits become the key and everything from the first non-digit on becomes the value:
            // "#5hello#12bye" gives {5: "hello", 12: "bye"}.
            for (int l= 1; l< lefts.Length; l++)//求出 #前 每一条数据
            {
                char[] c=lefts[l].ToCharArray();

                // A piece shorter than two characters is skipped.
                if (c.Length<2)
                {
                    continue;
                }

                string one = string.Empty;//#前数字，剧情ID
                bool  b = false;
                string two = string.Empty;
                for (int o = 0; o < c.Length; o++)
                {
                    if (char.IsNumber(c[o])&&!b)
                    {
                        one += c[o].ToString();
                    }
                    else if (!b&&!char.IsNumber(c[o]))
                    {
                        b = true;
                        two += c[o].ToString();

                    }
                    else if (b)
                    {
                        two += c[o].ToString();
                    }
                }

                // A piece that starts with a non-digit leaves one empty, and the conversion
                // throws. A repeated key makes Add throw.
                d.LeftDL.Add(System.Convert.ToInt32(one), two);

            }


            
            // Parsed the same way as the left column, filling RightDL.
            string[] rights = infos[4].Split('#');

            for (int l = 1; l < rights.Length; l++)//求出 #前 每一条数据
            {
                char[] c = rights[l].ToCharArray();

                if (c.Length < 2)
                {
                    continue;
                }

                string one = string.Empty;//#前数字，剧情ID
                bool b = false;
                string two = string.Empty;
                for (int o = 0; o < c.Length; o++)
                {
                    if (char.IsNumber(c[o]) && !b)
                    {
                        one += c[o].ToString();
                    }
                    else if (!b && !char.IsNumber(c[o]))
                    {
                        b = true;
                        two += c[o].ToString();

                    }
                    else if (b)
                    {
                        two += c[o].ToString();
                    }
                }

                d.RightDL.Add(System.Convert.ToInt32(one), two);

            }


            // A repeated BigLevel makes Add throw.
            DataDC.Add(d.BigLevel,d);
        }
    }
}

public class JuQingData
{
    public int BigLevel = -1;
    public int  LeftID = -1;
    public int RightID= -1;

    public Dictionary<int, string> LeftDL = new Dictionary<int, string>(); //第一个Int为 EVENT_DELAY，第二个string值为TALK_CONTENT
    public Dictionary<int, string> RightDL = new Dictionary<int, string>(); //第一个Int为 EVENT_DELAY，第二个string值为TALK_CONTENT
}
