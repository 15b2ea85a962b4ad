/*
 * Builds an XML document of map path points from a table of string rows, skipping the first two
 * rows. A row is kept only when column 6 parses to -1 and columns 4 and 5 do not. Each kept row
 * becomes a p element whose bln attribute comes from getLabel. A table with two rows or fewer
 * yields an empty root element.
 */
using System;
using System.Xml;
using PureMVC.Patterns;
using game.facade;
using game.model.proxy;
using game.model.vo.HeroPlayer;

namespace game.view.util.overMapPath
{
	public class MapXml
	{

		public MapXml()
		{
			

		}

		public static XmlDocument getTaskZhuiZongXml (string[][] arr) {
			HeroPlayerInfoVO heroPlayer = (HeroPlayerInfoVO)Facade.GetInstance(GameFacade.DATA_FACADE).RetrieveProxy(ProxyName.HERO_PLAYER_INFO).Data;

			string str_a = "<root>";
			for(int k = 2; k < arr.Length; k++){
				if(int.Parse(arr[k][6]) == -1){
					if(int.Parse( arr[k][4]) != -1 && int.Parse(arr[k][5]) != -1 ){
						str_a +="<p bln='"+getLabel(arr[k][2])+"'>";
						str_a +="<s>"+arr[k][0]+	"</s>";	//场景名称
						str_a +="<a>"+arr[k][1]+	"</a>";	//场景id
						str_a +="<add>"+arr[k][2]+	"</add>";//路径
						str_a +="<tid>"+arr[k][3]+	"</tid>";//任务id
						str_a +="<v1>"+arr[k][4]+	"</v1>";	//x
						str_a +="<v2>"+arr[k][5]+	"</v2>";	//y
						str_a += "</p>";
					}
				}
			}
			str_a += "</root>";
			XmlDocument xml = new XmlDocument() ;
			xml.LoadXml( str_a );
			return xml;
		}
		/// <summary>
		/// "3,5" splits into two parts and gives door; "12" has no comma and gives npc.
		/// </summary>
		public static string getLabel(string str){
			if(str.Split(',').Length > 1){
				return "door";
			}
			return "npc";
		}
	}
}
