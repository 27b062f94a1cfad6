/*
 * Response shape holding a version number and a list of word entries, each holding a single
 * string.
 */
using System.Collections.Generic;
using UnityEngine;

public class Result_2001 : Result_JsonBase
{
	public Result_2001_Inner data;

	public class Result_2001_Inner
	{
		public int version;
		
		// 掲示物一覧
		public List<Result_2001_InnerInner>	WordList;
		
		public class Result_2001_InnerInner
		{
			public string word;				
		};
	};
};
