/*
 * Read-only search options: the text, case matching, whole-word matching, and whether results are
 * sorted by the find. The constructor sets them, and null is passed to the base constructor.
 */
using interfaces;

namespace guicore.interfaces
{
	public class SearchTextArgs : ParamEventArgs
	{
		private string text;
		private bool matchCases;
		private bool matchWholeWord;
		private bool sortByFind;

		public string Text
		{
			get
			{
				return text;
			}
		}

		public bool MatchCases
		{
			get
			{
				return matchCases;
			}
		}

		public bool MatchWholeWord
		{
			get
			{
				return matchWholeWord;
			}
		}

		public bool SortByFind
		{
			get
			{
				return sortByFind;
			}
		}


		public SearchTextArgs(string text, bool matchCases, bool matchWWord, bool sortByFind) : 
			base(null)
		{
			this.text = text;
			this.matchCases = matchCases;
			this.matchWholeWord = matchWWord;
			this.sortByFind = sortByFind;
		}
	}
}
