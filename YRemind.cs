/*
 * Holds a growable list of date and file reminders; only the first length slots are live.
 */
using System;

namespace LorraVo
{
	public class YRemind
	{
		public YRemindType[] reminds;
		public int length;
		public YRemind()
		{
			reminds = new YRemindType[5];
			length = 0;
		}

		public void Add(DateTime dt,string file)
		{
			// When full, copy into an array five larger, so 5 slots become 10.
			if(length == reminds.Length)
			{
				YRemindType[] old = this.reminds;
				this.reminds = new YRemindType[length+5];
				for(int i = 0; i < length; i++) reminds[i] = old[i];
			}
			reminds[length] = new YRemindType(dt,file);
			length++;
		}
		public void Delete(string file)
		{
			int l = 0;
			for(; l < length; l++)
			{
				if(reminds[l].fileName == file) break;
			}
			if(l != length)
			{
				// Only the first match is removed; later entries shift down one.
				for(; l < length - 1; l ++)
				{
					reminds[l] = reminds[l+1];
				}
				length--;
			}
		}
	}
}
