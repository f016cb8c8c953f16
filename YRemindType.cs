/*
 * Pairs a reminder's date and time with the file it names.
 */
using System;

namespace LorraVo
{
	public struct YRemindType
	{
		public DateTime dateTime;
		public string fileName;
		public YRemindType(DateTime dt, string file)
		{
			this.dateTime = dt;
			this.fileName = file;
		}
	}
}
