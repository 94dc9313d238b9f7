/*
 * Each of the four list properties keeps the reference it is given, so a list is null until
 * assigned and a caller's edits show through. Characters and SiCharacters share the element type
 * Character but are kept as separate lists.
 */
using System.Collections.Generic;

/**
 * 下载内容整合
 */
public class DownloadObj
{
	private List<Character> characters;
	private List<Character> siCharacters;
	private List<MiniGame> games;
	private List<DownloadUrl> reads;

	public DownloadObj ()
	{

	}

	public List<Character> SiCharacters {
		set {
			this.siCharacters = value;
		}
		get {
			return this.siCharacters;
		}
	}

	public List<Character> Characters {
		set {
			this.characters = value;
		}
		get {
			return this.characters;
		}
	}

	public List<DownloadUrl> Reads {
		set {
			this.reads = value;
		}
		get {
			return this.reads;
		}
	}

	public List<MiniGame> Games {
		set {
			this.games = value;
		}
		get {
			return this.games;
		}
	}
}
