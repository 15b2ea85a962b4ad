/*
 * Plain holder for an equipment type's type, description and image strings. Each is exposed
 * through a property over a private field, with no validation.
 */
using System;

namespace game.model.vo.HeroPlayer
{
	public class EquipTypeInfo
	{
		//==========variables=================
		private String _type;
		private String _desc;
		private String _img;

		public EquipTypeInfo()
		{
		}


		public String type
		{
			get{return _type;}
			set{ _type=value;}
		}

		public String desc
		{
			get{return _desc;}
			set{ _desc=value;}
		}

		public String img
		{
			get{return _img;}
			set{ _img=value;}
		}

	}
}
