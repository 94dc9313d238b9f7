/*
 * Serializable record with an id, a sort, a text, a type, a tone index, four Pinyin strings, four
 * numbered groups of character data, three platform URLs, a version and a studied flag. Each group
 * N holds CharacterN, CharacterSplitN1 to N3, CharacterPinyinNoToneN, CharacterPinyinN, PhraseN
 * and PhrasePinyinN. The groups share no code, so any change to one group's shape has to be
 * repeated by hand in all four. Every property is a plain accessor over a string field with no
 * parsing or checks, so unset values read null.
 */
using SimpleSQL;
using System;

[Serializable]
public class Pinyin
{
	/// <summary>
	/// Unlike DictCharacter, no member carries a SimpleSQL attribute, so this class declares no
	/// primary key.
	/// </summary>
	string id;
	/// <summary>
	/// Sort is a string, so any ordering on it is textual: compared as text, "10" sorts before "9".
	/// </summary>
	string sort;
	string text;
	string type;
	/// <summary>
	/// ToneIndex is text. Nothing here converts it to a number or limits it to a range.
	/// </summary>
	string toneIndex;
	/// <summary>
	/// Pinyin1 to Pinyin4 are four separate fields rather than an array, so code that walks them
	/// must name each one.
	/// </summary>
	string pinyin1;
	string pinyin2;
	string pinyin3;
	string pinyin4;
	/// <summary>
	/// Group 1 begins here, and groups 2, 3 and 4 below repeat these eight fields. In
	/// CharacterSplitNK, N is the group and K is the split field's position within it.
	/// </summary>
	string character1;
	string characterSplit11;
	string characterSplit12;
	string characterSplit13;
	/// <summary>
	/// Both a no-tone and a toned pinyin are stored for each character. Nothing derives one from
	/// the other, so they can disagree if set separately.
	/// </summary>
	string characterPinyinNoTone1;
	string characterPinyin1;
	string phrase1;
	string phrasePinyin1;
	/// <summary>
	/// Group 2 has the same eight fields as group 1 and is independent of it.
	/// </summary>
	string character2;
	string characterSplit21;
	string characterSplit22;
	string characterSplit23;
	string characterPinyinNoTone2;
	string characterPinyin2;
	string phrase2;
	string phrasePinyin2;
	/// <summary>
	/// Group 3 has the same eight fields as group 1.
	/// </summary>
	string character3;
	string characterSplit31;
	string characterSplit32;
	string characterSplit33;
	string characterPinyinNoTone3;
	string characterPinyin3;
	string phrase3;
	string phrasePinyin3;
	/// <summary>
	/// Group 4 has the same eight fields as group 1; it is the last group the class holds.
	/// </summary>
	string character4;
	string characterSplit41;
	string characterSplit42;
	string characterSplit43;
	string characterPinyinNoTone4;
	string characterPinyin4;
	string phrase4;
	string phrasePinyin4;
	/// <summary>
	/// Three per-platform URLs are kept side by side, and this class does not choose between them.
	/// </summary>
	string pcUrl;
	string androidUrl;
	string iosUrl;
	/// <summary>
	/// Version is a string here, while DownloadUrl.Version and ProductShow.AssetBundleVersion are
	/// ints.
	/// </summary>
	string version;
	/// <summary>
	/// IsStudied is text, not bool, so any check on it is a string comparison.
	/// </summary>
	string isStudied;

	public Pinyin ()
	{

	}

	public string Id {
		set {
			this.id = value;
		}
		get {
			return this.id;
		}
	}

	public string Sort {
		set {
			this.sort = value;
		}
		get {
			return this.sort;
		}
	}

	public string Text {
		set {
			this.text = value;
		}
		get {
			return this.text;
		}
	}

	public string Type {
		set {
			this.type = value;
		}
		get {
			return this.type;
		}
	}

	public string ToneIndex {
		set {
			this.toneIndex = value;
		}
		get {
			return this.toneIndex;
		}
	}

	public string Pinyin1 {
		set {
			this.pinyin1 = value;
		}
		get {
			return this.pinyin1;
		}
	}

	public string Pinyin2 {
		set {
			this.pinyin2 = value;
		}
		get {
			return this.pinyin2;
		}
	}

	public string Pinyin3 {
		set {
			this.pinyin3 = value;
		}
		get {
			return this.pinyin3;
		}
	}

	public string Pinyin4 {
		set {
			this.pinyin4 = value;
		}
		get {
			return this.pinyin4;
		}
	}

	/// <summary>
	/// Character1 through PhrasePinyin1 expose group 1. Each setter overwrites only its own field,
	/// so updating one character leaves its splits, pinyin and phrase as they were.
	/// </summary>
	public string Character1 {
		set {
			this.character1 = value;
		}
		get {
			return this.character1;
		}
	}

	public string CharacterSplit11 {
		set {
			this.characterSplit11 = value;
		}
		get {
			return this.characterSplit11;
		}
	}

	public string CharacterSplit12 {
		set {
			this.characterSplit12 = value;
		}
		get {
			return this.characterSplit12;
		}
	}

	public string CharacterSplit13 {
		set {
			this.characterSplit13 = value;
		}
		get {
			return this.characterSplit13;
		}
	}

	public string CharacterPinyinNoTone1 {
		set {
			this.characterPinyinNoTone1 = value;
		}
		get {
			return this.characterPinyinNoTone1;
		}
	}

	public string CharacterPinyin1 {
		set {
			this.characterPinyin1 = value;
		}
		get {
			return this.characterPinyin1;
		}
	}

	public string Phrase1 {
		set {
			this.phrase1 = value;
		}
		get {
			return this.phrase1;
		}
	}

	public string PhrasePinyin1 {
		set {
			this.phrasePinyin1 = value;
		}
		get {
			return this.phrasePinyin1;
		}
	}

	/// <summary>
	/// Accessors for group 2 follow the same pattern as group 1.
	/// </summary>
	public string Character2 {
		set {
			this.character2 = value;
		}
		get {
			return this.character2;
		}
	}

	public string CharacterSplit21 {
		set {
			this.characterSplit21 = value;
		}
		get {
			return this.characterSplit21;
		}
	}

	public string CharacterSplit22 {
		set {
			this.characterSplit22 = value;
		}
		get {
			return this.characterSplit22;
		}
	}

	public string CharacterSplit23 {
		set {
			this.characterSplit23 = value;
		}
		get {
			return this.characterSplit23;
		}
	}

	public string CharacterPinyinNoTone2 {
		set {
			this.characterPinyinNoTone2 = value;
		}
		get {
			return this.characterPinyinNoTone2;
		}
	}

	public string CharacterPinyin2 {
		set {
			this.characterPinyin2 = value;
		}
		get {
			return this.characterPinyin2;
		}
	}

	public string Phrase2 {
		set {
			this.phrase2 = value;
		}
		get {
			return this.phrase2;
		}
	}

	public string PhrasePinyin2 {
		set {
			this.phrasePinyin2 = value;
		}
		get {
			return this.phrasePinyin2;
		}
	}

	public string Character3 {
		set {
			this.character3 = value;
		}
		get {
			return this.character3;
		}
	}

	public string CharacterSplit31 {
		set {
			this.characterSplit31 = value;
		}
		get {
			return this.characterSplit31;
		}
	}

	public string CharacterSplit32 {
		set {
			this.characterSplit32 = value;
		}
		get {
			return this.characterSplit32;
		}
	}

	public string CharacterSplit33 {
		set {
			this.characterSplit33 = value;
		}
		get {
			return this.characterSplit33;
		}
	}

	public string CharacterPinyinNoTone3 {
		set {
			this.characterPinyinNoTone3 = value;
		}
		get {
			return this.characterPinyinNoTone3;
		}
	}

	public string CharacterPinyin3 {
		set {
			this.characterPinyin3 = value;
		}
		get {
			return this.characterPinyin3;
		}
	}

	public string Phrase3 {
		set {
			this.phrase3 = value;
		}
		get {
			return this.phrase3;
		}
	}

	public string PhrasePinyin3 {
		set {
			this.phrasePinyin3 = value;
		}
		get {
			return this.phrasePinyin3;
		}
	}

	public string Character4 {
		set {
			this.character4 = value;
		}
		get {
			return this.character4;
		}
	}

	public string CharacterSplit41 {
		set {
			this.characterSplit41 = value;
		}
		get {
			return this.characterSplit41;
		}
	}

	public string CharacterSplit42 {
		set {
			this.characterSplit42 = value;
		}
		get {
			return this.characterSplit42;
		}
	}

	public string CharacterSplit43 {
		set {
			this.characterSplit43 = value;
		}
		get {
			return this.characterSplit43;
		}
	}

	public string CharacterPinyinNoTone4 {
		set {
			this.characterPinyinNoTone4 = value;
		}
		get {
			return this.characterPinyinNoTone4;
		}
	}

	public string CharacterPinyin4 {
		set {
			this.characterPinyin4 = value;
		}
		get {
			return this.characterPinyin4;
		}
	}

	public string Phrase4 {
		set {
			this.phrase4 = value;
		}
		get {
			return this.phrase4;
		}
	}

	public string PhrasePinyin4 {
		set {
			this.phrasePinyin4 = value;
		}
		get {
			return this.phrasePinyin4;
		}
	}

	/// <summary>
	/// These URL accessors do no checks, so an empty or null URL passes through unchanged.
	/// </summary>
	public string PcUrl {
		set {
			this.pcUrl = value;
		}
		get {
			return this.pcUrl;
		}
	}

	public string AndroidUrl {
		set {
			this.androidUrl = value;
		}
		get {
			return this.androidUrl;
		}
	}

	public string IosUrl {
		set {
			this.iosUrl = value;
		}
		get {
			return this.iosUrl;
		}
	}

	public string Version {
		set {
			this.version = value;
		}
		get {
			return this.version;
		}
	}

	public string IsStudied {
		set {
			this.isStudied = value;
		}
		get {
			return this.isStudied;
		}
	}
}
