/*
 * Holds string constants for paired tags, where each close tag repeats its open tag with a slash
 * after the opening brace. It also holds integer slot indices and format patterns for numbered
 * ad-slot tags. Nothing here parses text; the constants only fix the exact markers that other code
 * must match.
 */
using UnityEngine;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;

internal static class Caramel {

	public const	string		tagStart				= "{시작}";
	//===============================================
	// 건드리지 마시오...
	//===============================================
	public const	string 		tagEnd					= "{/시작}";

	public const	string		tagShowOpen				= "{노출}";
	public const	string		tagVersionOpen			= "{버전}";
	public const	string		tagTitleOpen			= "{제목}";
	public const	string		tagContentsOpen			= "{내용}";
	public const	string		tagBtnCountOpen			= "{버튼개수}";
	public const	string		tagBtn1NameOpen			= "{버튼1}";
	public const	string		tagBtn2NameOpen			= "{버튼2}";
	public const	string		tagBtn2LinkOpen			= "{버튼2링크}";

	public const 	string 		tagShowClose 			= "{/노출}";
	public const 	string 		tagVersionClose 		= "{/버전}";
	public const 	string 		tagTitleClose 			= "{/제목}";
	public const 	string 		tagContentsClose 		= "{/내용}";
	public const 	string 		tagBtnCountClose	 	= "{/버튼개수}";
	public const 	string 		tagBtn1NameClose 		= "{/버튼1}";
	public const 	string 		tagBtn2NameClose 		= "{/버튼2}";
	public const 	string 		tagBtn2LinkClose 		= "{/버튼2링크}";

	//===============================================
	//===============================================
	public const 	int 		IDX_ADMOB 				= 1;
	public const	int			IDX_CAULY 				= 2;
	public const	int 		IDX_INMOBI 				= 3;

	public const	int			IDX_UNITY 				= 4;
	public const	int 		IDX_VUNGLE 				= 5;

	/// <summary>
	/// The index values run 1 to 5 and then 7, leaving 6 unassigned, so they are not a dense range
	/// to loop over.
	/// </summary>
	public const	int			IDX_TNK 				= 7;

	/// <summary>
	/// In string.Format a doubled brace becomes a literal brace, so formatting this pattern with 4
	/// yields a tag in single braces whose text ends in 4; {0:G} writes the integer in general
	/// format.
	/// </summary>
	public const	string		tagADNormalOpen			= "{{전면슬롯{0:G}}}";
	public const	string		tagADNormalClose		= "{{/전면슬롯{0:G}}}";
	public const	string		tagADVideoOpen			= "{{영상슬롯{0:G}}}";
	public const	string		tagADVideoClose			= "{{/영상슬롯{0:G}}}";
	
	public const	string		tagFrequencyOpen		= "{전면빈도}";
	public const	string		tagFrequencyClose		= "{/전면빈도}";
}
