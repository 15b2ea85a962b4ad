/*
 * Turns text into a table of rows and cells.
 */
using System;

namespace game.load
{
    public class ReadTxts
    {

        public ReadTxts()
        {
        }
        public static string[][] getTxtsArr(string str)
        {
            // Rows are split on '\n' and cells on '\t'. A trailing newline gives a last row that
            // holds one empty cell. With CRLF text, each '\r' stays at the end of its row's last
            // cell.
            string[] strArr = str.Split('\n');
            string[][] newstrArr = new string[ strArr.Length][];
            for (int i = 0; i < strArr.Length; i++)
            {
                newstrArr[i] = strArr[i].Split('\t');
            }
            return newstrArr;
        }
    }
}
