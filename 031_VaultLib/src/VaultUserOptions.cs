/*
 * Keeps name/value string options in two parallel arrays where index i of one matches index i of
 * the other; every change builds new arrays so both stay the same length. Lookups use
 * Array.IndexOf, so they match names exactly and find the first entry of a duplicated name.
 */
using System;

namespace VaultLib
{
	public class VaultUserOptions
	{
		#region public members
		public string[] nameList = new string[0];
		public string[] valueList = new string[0];
		#endregion
		
		#region ctors
		public VaultUserOptions()
		{}
		#endregion

		#region public methods
		/// <summary>
		/// There is no duplicate check: adding "size" twice leaves two entries, and lookups see the
		/// first. Returns the new entry's index, e.g. 2 when two options already exist.
		/// </summary>
		public int Add(string optionName, string optionValue)
		{
			string[] newNameList = new string[nameList.Length+1];
			nameList.CopyTo(newNameList,0);
			newNameList.SetValue(optionName,nameList.Length);
			nameList = newNameList;
			
			newNameList = new string[valueList.Length+1];
			valueList.CopyTo(newNameList,0);
			newNameList.SetValue(optionValue,valueList.Length);
			valueList = newNameList;

			return valueList.Length-1;
		}
		
		public int Count
		{
			get{ return nameList.Length; }
			// Assigning Count has no effect.
			set{}
		}		
		
		public void Remove(string optionName)
		{
			int optionIndex=System.Array.IndexOf(nameList,optionName);
			if(optionIndex < 0)
				return;

			RemoveAt(optionIndex);
		}
		
		public string GetNameAt(int index)
		{
			return (string)nameList.GetValue(index);
		}

		public string GetValueAt(int index)
		{
			return (string)valueList.GetValue(index);
		}

		public int GetValueAtAsInt(int index)
		{
			// Throws FormatException for text that is not an integer.
			return int.Parse((string)valueList.GetValue(index));
		}
		public bool GetValueAtAsBool(int index)
		{
			return bool.Parse((string)valueList.GetValue(index));
		}

		public void RemoveAt(int index)
		{
			// Out-of-range indexes are ignored. Removing index 1 from [a, b, c] copies one element
			// before it and one after it, giving [a, c].
			if(index >= nameList.Length || index < 0)
				return;

			string [] newNameList = new string[nameList.Length - 1];
			System.Array.Copy(nameList,0,newNameList,0,index);
			System.Array.Copy(nameList,index+1,newNameList,index,nameList.Length-index-1);
			nameList = newNameList;
			
			newNameList = new string[valueList.Length - 1];
			System.Array.Copy(valueList,0,newNameList,0,index);
			System.Array.Copy(valueList,index+1,newNameList,index,valueList.Length-index-1);
			valueList = newNameList;
		}
		
		public string GetOption(string optionName)
		{
			int optionIndex = System.Array.IndexOf(nameList,optionName);

			if(optionIndex != -1)
				return (string)valueList.GetValue(optionIndex);
			else
				return "";
		}
		
		public int GetOptionAsInt(string optionName)
		{
			int optionIndex = System.Array.IndexOf(nameList,optionName);

			// A missing name returns -1, which cannot be told apart from a stored "-1".
			if(optionIndex != -1)
				return int.Parse((string)valueList.GetValue(optionIndex));
			else
				return -1;
		}
		
		public bool HasOption(string optionName)
		{
			int optionIndex = System.Array.IndexOf(nameList,optionName);

			return (optionIndex!=-1) ? true : false;
		}
		
		public bool GetOptionAsBool(string optionName)
		{
			int optionIndex = System.Array.IndexOf(nameList,optionName);

			// Short-circuits to false for a missing name, so bool.Parse only runs on a stored
			// value.
			return optionIndex!=-1 && bool.Parse((string)valueList.GetValue(optionIndex));
		}
				
		public void SetOption(string optionName, string optionValue)
		{
			int optionIndex = System.Array.IndexOf(nameList,optionName);
			if(optionIndex == -1)
			{
				this.Add(optionName,optionValue);
				return;
			}

			// Updates only the first entry with that name; rewriting the name changes nothing.
			nameList.SetValue(optionName,optionIndex);
			valueList.SetValue(optionValue,optionIndex);
		}
		#endregion
	}
}
