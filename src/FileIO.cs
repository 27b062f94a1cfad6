/*
 * Stores and restores game state, including player progress, shop stock, options, achievement
 * counters, a global authentication value, per-map catch flags and map quest data. It keeps each
 * one in PlayerPrefs as a Base64 string, keyed by a path-like prefix. Each save method packs its
 * fields as 4-byte words in BitConverter's native byte order, and the matching load method must
 * read them at the same offsets and in the same order. Any change to one side must therefore be
 * mirrored on the other. The main progress blob and the global value are DES-encrypted with a key
 * taken from the device identifier. SetUserData must set the per-user prefix before any
 * user-scoped save or load, and several of those methods depend on an earlier call having done so.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using System.Security.Cryptography;
using System;
using System.Collections.Generic;
using System.Text;
using Facebook.MiniJSON;

public class FileIO : MonoBehaviour
{
	/// <summary>
	/// Cached singleton. Instance() looks the component up with FindObjectOfType only while this is
	/// null, so it returns null when no FileIO exists in the scene and searches again on each later
	/// call.
	/// </summary>
	private static FileIO inst = null;
	public static FileIO Instance()
	{
		if (inst == null)
			inst = FindObjectOfType(typeof(FileIO)) as FileIO;
		return inst;
	}
	private bool bUpdateStart;
	public bool UpdateStart { get { return bUpdateStart; } }
	/// <summary>
	/// Set in Awake to the persistent data path with a trailing slash. For the PlayerPrefs-based
	/// methods these strings only serve as key prefixes, and nothing is written to that directory
	/// by them.
	/// </summary>
	private string dataPath = string.Empty;
	/// <summary>
	/// Shared scratch field that each save or load overwrites with its own key or path before use;
	/// it only ever holds the most recent one.
	/// </summary>
	private string fileName = string.Empty;
	/// <summary>
	/// Per-user key prefix built by SetUserData. It stays empty until that runs, so saves made
	/// before then land under keys without the user segment.
	/// </summary>
	private string savePath = string.Empty;
	/// <summary>
	/// Readonly and initialised to true. DataSave, FileSave, GlobalSave,
	/// FishCatchDataNormalModeSave and MapQuestSave all return before writing while it is set, and
	/// the coroutines below check it too.
	/// </summary>
	private readonly bool IsNotSave = true;
	
	/// <summary>
	/// Overwritten in Awake. DES needs exactly 8 key bytes, and EncryptFile and DecryptFile derive
	/// both the key and the IV from this string's ASCII bytes.
	/// </summary>
	private string sSecretKey = "Password";
	
	// Use this for initialization
	void Awake ()
	{
		dataPath =Application.persistentDataPath + "/";
		
		Support.Log ("dataPath " + dataPath, false, true);
		
		// Takes the first eight characters of the device identifier as the DES key text. Substring
		// throws if the identifier is shorter than eight characters, and saves made on one device
		// decrypt only where this yields the same eight characters.
		sSecretKey = SystemInfo.deviceUniqueIdentifier.Substring (0, 8);
	}
	
	void Start ()
	{
		
	}
	void Update ()
	{
	}
	public void SetUserData ()
	{
		
		// The user index becomes a path segment, so user 7 gets keys such as dataPath + "7/data".
		// DataLoad and OptionLoad call this themselves; the other user-scoped methods rely on an
		// earlier call.
		savePath = dataPath + GlobalData.Instance ().UserIndexID + "/";
		
	}
	/// <summary>
	/// Base64 lets arbitrary bytes survive PlayerPrefs' string storage, and an existing value under
	/// the same name is replaced. No PlayerPrefs.Save call is made here.
	/// </summary>
	public void FileSavePrefers (string name, byte[] data)
	{
		
		PlayerPrefs.SetString (name, Convert.ToBase64String (data));
		Debug.Log ("FileSaved : " + name);
	}
	public byte[] FileLoadPrefers (string name)
	{
		
		// GetString returns an empty string for a missing key, which takes the null branch below.
		// Callers treat null as "nothing saved".
		string str = PlayerPrefs.GetString (name);
		if (!string.IsNullOrEmpty (str)) {
			MemoryStream dataStream = new MemoryStream (Convert.FromBase64String (str));
			Debug.Log ("FileLoaded : " + name);
			
			// Returns the bytes decoded from Base64; the MemoryStream only wraps them and hands
			// back an array of the same contents.
			return dataStream.ToArray ();
		} else {
			Debug.Log ("FileLoaded Fail");
			return null;
		}
	}
	/// <summary>
	/// Writes the first size bytes of data straight to a file path, not PlayerPrefs. OpenOrCreate
	/// does not truncate, so a shorter write leaves any older trailing bytes in place.
	/// </summary>
	public void FileSave (string fName, byte[] data, int size)
	{
		if (IsNotSave)
			return;
		fileName = fName;
		FileStream fileStream = new FileStream (fileName, FileMode.OpenOrCreate);
		fileStream.Write (data, 0, size);
		fileStream.Close ();
	}
	
	public void FileLoad (string fName, ref byte[] data, int size)
	{
		fileName = fName;
		// FileMode.Open throws when the file does not exist. Read fills at most size bytes of the
		// caller's array and may fill fewer without an error.
		FileStream fileStream = new FileStream (fileName, FileMode.Open);
		fileStream.Read (data, 0, size);
		fileStream.Close ();
		
	}			
	
	
	/// <summary>
	/// Each call creates a fresh DES instance with a random 8-byte key and returns it as an ASCII
	/// string. DataSave stores those bytes in its header, and DataLoad reads them and does not use
	/// them.
	/// </summary>
	static string GenerateKey ()
	{
		// Create an instance of Symetric Algorithm. Key and IV is generated automatically.
		DESCryptoServiceProvider desCrypto = (DESCryptoServiceProvider)DESCryptoServiceProvider.Create ();
		// Use the Automatically generated key for Encryption. 
		return ASCIIEncoding.ASCII.GetString (desCrypto.Key);
	}
	/// <summary>
	/// Wraps the whole input buffer in a read-mode CryptoStream, so the ciphertext is produced as
	/// it is read, using DES in its default CBC mode with PKCS7 padding. Only the first size bytes
	/// of the output are returned, and DataSave passes its used length here while the buffer itself
	/// may be larger.
	/// </summary>
	byte[] EncryptFile (byte[] bytearrayinput, int size, string sKey)
	{
		MemoryStream mStream = new MemoryStream (bytearrayinput);
		
		DESCryptoServiceProvider dCSP = new DESCryptoServiceProvider ();
		
		//64비트(8바이트) 키를 지정.
		dCSP.Key = Encoding.ASCII.GetBytes (sKey);
		//64비트(8바이트) 초기 백터를 지정.
		dCSP.IV = Encoding.ASCII.GetBytes (sKey);
		
		//암호알고리즘 DES에 대한 ICryptoTranform를 만듬
		ICryptoTransform ICTran = dCSP.CreateEncryptor ();
		// Read mode pulls plaintext from mStream through the encryptor, so the caller reads
		// ciphertext out rather than writing plaintext in.
		CryptoStream CStream = new CryptoStream (mStream, ICTran, CryptoStreamMode.Read);
		
		byte[] resultByteArray = new byte[size];
		// A single Read call into a buffer of exactly size bytes; whatever it does not fill stays
		// zero.
		CStream.Read (resultByteArray, 0, size);
		
		CStream.Close ();
		mStream.Close ();
		
		//리턴값으로 byte[]을 넘김
		return resultByteArray;    
	}
	
	/// <summary>
	/// Mirrors EncryptFile with the same key and IV, returning size decrypted bytes. Callers pass
	/// an input padded with extra zero bytes beyond the stored ciphertext, as DataLoad and
	/// GlobalLoad do.
	/// </summary>
	byte[] DecryptFile (byte[] sInputData, int size, string sKey)
	{
		//DES에 대한 인스턴스 생성
		DESCryptoServiceProvider dCSP = new DESCryptoServiceProvider ();
		
		//64비트(8바이트) 키를 지정.
		dCSP.Key = Encoding.ASCII.GetBytes (sKey);
		//64비트(8바이트) 초기 백터를 지정.
		dCSP.IV = Encoding.ASCII.GetBytes (sKey);
		
		MemoryStream mStream = new MemoryStream (sInputData);
		
		ICryptoTransform ICTran = dCSP.CreateDecryptor ();
		CryptoStream CStream = new CryptoStream (mStream, ICTran, CryptoStreamMode.Read);
		
		byte[] resultByteArray = new byte[size];
		CStream.Read (resultByteArray, 0, size);
		
		CStream.Close ();
		mStream.Close ();
		
		return resultByteArray;
	}
	
	
	/// <summary>
	/// Coroutine that must be started with StartCoroutine. After half a second it saves progress
	/// only when saving is enabled and the base tutorial has ended.
	/// </summary>
	public IEnumerator SaveDataWait ()
	{
		yield return new WaitForSeconds (0.5f);
		
		if (!IsNotSave && HelpMgr.Instance ().IsEndBaseTutorial ())
			DataSave ();
	}
	/// <summary>
	/// Options are saved after the delay regardless of IsNotSave, while the progress save stays
	/// gated on it.
	/// </summary>
	public IEnumerator SaveDataAndOptionWait ()
	{
		yield return new WaitForSeconds (0.5f);
		OptionSave ();
		if (!IsNotSave)
			DataSave ();
	}
	
	/// <summary>
	/// Serialises player, inventory, fish tank, shop and quest state into one growable buffer and
	/// writes the encrypted result under savePath + "data". Each field's offset follows from every
	/// earlier write, so DataLoad must consume exactly the same sequence of words.
	/// </summary>
	public void DataSave ()
	{
		if (IsNotSave)
			return;
		fileName = savePath + "data";
		Player player = Player.Instance ();
			
		byte[] data = new byte[2048];
		int dataCount = 2048;
		int cnt = 0;
		// Magic header word 1000000 at offset 0; DataLoad rejects any blob whose first word
		// differs.
		byte[] keyGen = BitConverter.GetBytes (1000000);
		keyGen.CopyTo (data, 0);
		
		cnt = 4;
		
		string s = GenerateKey ();
		// An 8-character ASCII key yields 8 bytes at offsets 4 to 11. cnt then advances 10, so
		// offsets 12 and 13 stay zero, and the name length lands at 14.
		ASCIIEncoding.ASCII.GetBytes (s).CopyTo (data, cnt);
		cnt += 10;
		int len = System.Text.Encoding.UTF8.GetByteCount (player.PlayerName);
		BitConverter.GetBytes (len).CopyTo (data, cnt);
		cnt += 4;
		// The name starts at offset 18, with 80 bytes reserved, so coins land at 98, bucks at 102,
		// OpenExMap at 106 and the rod count at 110. Bytes of a name longer than 80 spill past its
		// slot and are overwritten by those fields; DataLoad clamps the length to 80.
		System.Text.Encoding.UTF8.GetBytes (player.PlayerName).CopyTo (data, cnt); // player name copy
		
		
		cnt += 80;
		BitConverter.GetBytes ((int)player.Coins).CopyTo (data, cnt); // coin's value copy
		cnt += 4;
		BitConverter.GetBytes ((int)player.Bucks).CopyTo (data, cnt);// crystal's value copy
		
		cnt += 4;
		BitConverter.GetBytes (player.OpenExMap).CopyTo (data, cnt);
		cnt += 4;
		// Rods
		int count = player.Inventory.GetRodCount ();
		BitConverter.GetBytes (count).CopyTo (data, cnt);
		cnt += 4;
		
		// Each rod takes seven words, 28 bytes. CurDuration and CurMaxDuration are written with
		// the float overload, and DataLoad reads them with ToSingle.
		for (int i = 0; i < count; i++) {
			RodData rod = player.Inventory.GetRodDataFromIndex (i);
			BitConverter.GetBytes ((int)rod.id).CopyTo (data, cnt);
			cnt += 4;
			BitConverter.GetBytes (rod.CurDuration).CopyTo (data, cnt);
			cnt += 4;
			BitConverter.GetBytes (rod.CurMaxDuration).CopyTo (data, cnt);
			cnt += 4;
			BitConverter.GetBytes (rod.Named).CopyTo (data, cnt);
			cnt += 4;
			BitConverter.GetBytes (rod.UpgradeLevel).CopyTo (data, cnt);
			cnt += 4;
			BitConverter.GetBytes (rod.MaxUpgradeLevel).CopyTo (data, cnt);
			cnt += 4;
			BitConverter.GetBytes (rod.PartNumber).CopyTo (data, cnt);
			cnt += 4;
			// Growth rule used throughout: when cnt comes within 100 bytes of the end, the buffer
			// grows by 2048. For example, cnt reaching 1948 in a 2048-byte buffer resizes it to
			// 4096. Every run of writes between two checks must stay under 100 bytes, or CopyTo
			// will overrun the array.
			if (cnt >= dataCount - 100) {
				dataCount += 2048;
				Array.Resize (ref data, dataCount);
			}
		}
		
		// Writes the selected rod index and then the selected part number as two words. DataLoad
		// reads the first word for both its part number and its index, and skips the second.
		int count2 = (int)player.SelectedRodIndex;
		BitConverter.GetBytes (count2).CopyTo (data, cnt);
		cnt += 4;
		
		count2 = (int)player.SelectedRodPartNumber;
		BitConverter.GetBytes (count2).CopyTo (data, cnt);
		cnt += 4;
		
		// Lures
		count = (int)player.Inventory.GetLureCount ();
		BitConverter.GetBytes (count).CopyTo (data, cnt);
		cnt += 4;
		
		// Each lure takes 8 bytes: its id and its quantity.
		for (int i = 0; i < count; i++) {
			LureData lure = player.Inventory.GetLureDataFromIndex (i);
			BitConverter.GetBytes ((int)lure.id).CopyTo (data, cnt);
			cnt += 4;
			BitConverter.GetBytes (lure.Quantity).CopyTo (data, cnt);
			cnt += 4;
			if (cnt >= dataCount - 100) {
				dataCount += 2048;
				Array.Resize (ref data, dataCount);
			}
		}
		count2 = (int)player.SelectedLureIndex;
		BitConverter.GetBytes (count2).CopyTo (data, cnt);
		cnt += 4;
		
		// Lines
		count = (int)player.Inventory.GetLineCount ();
		BitConverter.GetBytes (count).CopyTo (data, cnt);
		cnt += 4;
		
		// Line records use the same seven-word, 28-byte layout as rods.
		for (int i = 0; i < count; i++) {
			LineData line = player.Inventory.GetLineDataFromIndex (i);
			BitConverter.GetBytes ((int)line.id).CopyTo (data, cnt);
			cnt += 4;
			BitConverter.GetBytes (line.CurDuration).CopyTo (data, cnt);
			cnt += 4;
			BitConverter.GetBytes (line.CurMaxDuration).CopyTo (data, cnt);
			cnt += 4;
			BitConverter.GetBytes (line.Named).CopyTo (data, cnt);
			cnt += 4;
			BitConverter.GetBytes (line.UpgradeLevel).CopyTo (data, cnt);
			cnt += 4;
			BitConverter.GetBytes (line.MaxUpgradeLevel).CopyTo (data, cnt);
			cnt += 4;
			BitConverter.GetBytes (line.PartNumber).CopyTo (data, cnt);
			cnt += 4;
			if (cnt >= dataCount - 100) {
				dataCount += 2048;
				Array.Resize (ref data, dataCount);
			}
		}
	 
		count2 = (int)player.SelectedLineIndex;
		BitConverter.GetBytes (count2).CopyTo (data, cnt);
		cnt += 4;
		
		count2 = (int)player.SelectedLinePartNumber;
		BitConverter.GetBytes (count2).CopyTo (data, cnt);
		cnt += 4;
		
		// Items
		count = (int)player.Inventory.GetItemCount ();
		BitConverter.GetBytes (count).CopyTo (data, cnt);
		cnt += 4;
		
		// Each item takes 8 bytes: its id and its quantity.
		for (int i = 0; i < count; i++) {
			ItemData item = player.Inventory.GetItemDataFromIndex (i);
			BitConverter.GetBytes ((int)item.id).CopyTo (data, cnt);
			cnt += 4;
			BitConverter.GetBytes (item.Quantity).CopyTo (data, cnt);
			cnt += 4;
			if (cnt >= dataCount - 100) {
				dataCount += 2048;
				Array.Resize (ref data, dataCount);
			}
		}
		
		// The tank level is written before the fish list, and DataLoad applies it with SetLevel
		// before loading any fish.
		count = player.FishTanks.Level;
		BitConverter.GetBytes (count).CopyTo (data, cnt);
		cnt += 4;
		
		
		// Fish Tank
		count = player.FishTanks.GetFishCount ();
		BitConverter.GetBytes (count).CopyTo (data, cnt);
		cnt += 4;
		
		// Each fish takes 8 bytes: an integer id and a float size.
		for (int i = 0; i < count; i++) {
			FishData item = player.FishTanks.GetFishDataFromIndex (i);
			BitConverter.GetBytes ((int)item.id).CopyTo (data, cnt);
			cnt += 4;
			BitConverter.GetBytes (item.Size).CopyTo (data, cnt);
			cnt += 4;
			if (cnt >= dataCount - 100) {
				dataCount += 2048;
				Array.Resize (ref data, dataCount);
			}
		}
				
				
		// Writes the count of non-zero best sizes, and the loop below then writes only those
		// entries as (index, size) pairs. The count must equal the number of pairs the loop
		// writes. For example, sizes [0, 12.5, 0, 30] give a count of 2, followed by the pairs (1,
		// 12.5) and (3, 30).
		count = player.FishTanks.GetBestSizeNonZeroCount ();
		BitConverter.GetBytes (count).CopyTo (data, cnt);
		cnt += 4;
		
		
		count = player.FishTanks.GetBestSizeCount ();
		for (int i = 0; i < count; i++) {
			float size = player.FishTanks.GetBesFishSize (i);
			if (size == 0)
				continue;
			BitConverter.GetBytes (i).CopyTo (data, cnt);
			cnt += 4;
			BitConverter.GetBytes (size).CopyTo (data, cnt);
			cnt += 4;
			if (cnt >= dataCount - 100) {
				dataCount += 2048;
				Array.Resize (ref data, dataCount);
			}
		}
				
				
		if (cnt >= dataCount - 100) {
			dataCount += 2048;
			Array.Resize (ref data, dataCount);
		}
				
				
		FishingStore store = FishingStore.Instance ();
		
		
		// Shop stock is saved as ids only, each list preceded by its count: rods, then lures, then
		// lines.
		count = store.SalesGoods.GetRodCount ();
		BitConverter.GetBytes (count).CopyTo (data, cnt);
		cnt += 4;
		
		for (int i = 0; i < count; i++) {
			RodData rod = store.SalesGoods.GetRodDataFromIndex (i);
			BitConverter.GetBytes ((int)rod.id).CopyTo (data, cnt);
			cnt += 4;
			
			if (cnt >= dataCount - 100) {
				dataCount += 2048;
				Array.Resize (ref data, dataCount);
			}
		}
		
		count = store.SalesGoods.GetLureCount ();
		BitConverter.GetBytes (count).CopyTo (data, cnt);
		cnt += 4;
		
		for (int i = 0; i < count; i++) {
			LureData lure = store.SalesGoods.GetLureDataFromIndex (i);
			BitConverter.GetBytes ((int)lure.id).CopyTo (data, cnt);
			cnt += 4;
			if (cnt >= dataCount - 100) {
				dataCount += 2048;
				Array.Resize (ref data, dataCount);
			}
		}
		
		count = store.SalesGoods.GetLineCount ();
		BitConverter.GetBytes (count).CopyTo (data, cnt);
		cnt += 4;
		for (int i = 0; i < count; i++) {
			LineData Line = store.SalesGoods.GetLineDataFromIndex (i);
			BitConverter.GetBytes ((int)Line.id).CopyTo (data, cnt);
			cnt += 4;
			if (cnt >= dataCount - 100) {
				dataCount += 2048;
				Array.Resize (ref data, dataCount);
			}
		}
		
		if (cnt >= dataCount - 100) {
			dataCount += 2048;
			Array.Resize (ref data, dataCount);
		}
		
		// Rank, rank points and total rank points, which DataLoad passes together to
		// rankMan.SetCurRank.
		BitConverter.GetBytes (player.Rank).CopyTo (data, cnt);
		cnt += 4;
		BitConverter.GetBytes (player.RankPoint).CopyTo (data, cnt);
		cnt += 4;
		
		BitConverter.GetBytes (player.TotalRankPoint).CopyTo (data, cnt);
		cnt += 4;
		
		if (cnt >= dataCount - 100) {
			dataCount += 2048;
			Array.Resize (ref data, dataCount);
		}
				
		// These seven words are skipped without writing, so they hold zero, because new and
		// resized arrays are zero-filled. DataLoad skips the same seven words.
		cnt += 4; // 출력하지 않기 위해서			
		cnt += 4; // 출력하지 않기 위해서			
		cnt += 4; // 출력하지 않기 위해서			
		cnt += 4; // 출력하지 않기 위해서			
		cnt += 4; // 출력하지 않기 위해서			
		cnt += 4;			
		cnt += 4;			
		// Five quest counters in this order, which DataLoad reads back in the same sequence.
		BitConverter.GetBytes (QuestInfoData.nUseItemCount).CopyTo (data, cnt); // QuestInfoData[7]
		cnt += 4;
		BitConverter.GetBytes (QuestInfoData.nCoinCount).CopyTo (data, cnt);
		cnt += 4;
		BitConverter.GetBytes (QuestInfoData.nBucksCount).CopyTo (data, cnt);
		cnt += 4;
		BitConverter.GetBytes (QuestInfoData.nUsePheromonCount).CopyTo (data, cnt);
		cnt += 4;
		BitConverter.GetBytes (QuestInfoData.nExMissionCount).CopyTo (data, cnt);
		cnt += 4;
		
		
		
		//				3. 퀘스트(Quest System)
		//0)업그레이드 아이템 사용횟수
		//1) 코인 획득횟수
		//2) 크리스탈 획득횟수
		//4) 페로몬 사용횟수
		//8) 돌발 미션 성공횟수
		
		if (cnt >= dataCount - 100) {
			dataCount += 2048;
			Array.Resize (ref data, dataCount);
		}
				
		// Two more zero words. DataLoad skips these together with the tutorial flag written next,
		// so that flag is saved but not restored there.
		cnt += 4;
		cnt += 4;
				
		if (cnt >= dataCount - 100) {
			dataCount += 2048;
			Array.Resize (ref data, dataCount);
		}
				
		int task = 0;
		if (HelpMgr.Instance ().IsEndBaseTutorial ())
			task = 1;	
		
		BitConverter.GetBytes (task).CopyTo (data, cnt); //이미 튜토리얼을 한경우
		cnt += 4;
		// SyncBucks is stored as its own word, and DataLoad writes it straight back into
		// GlobalData.
		BitConverter.GetBytes (GlobalData.Instance ().SyncBucks).CopyTo (data, cnt); //동기화 기능 처리, 왼료하지 않았다면, 획득한 Bucks를 더한다.
		cnt += 4;
		
		task = 0;
		// Booleans are stored as int words holding 0 or 1, and DataLoad treats any non-zero value
		// as true.
		if (player.UseReelItem)
			task = 1;	
		BitConverter.GetBytes (task).CopyTo (data, cnt); //UseReelItem
		cnt += 4;
		
		task = 0;
		if (player.UsePeromon)
			task = 1;	
		BitConverter.GetBytes (task).CopyTo (data, cnt); //UsePeromon
		cnt += 4;
		
		task = 0;
		if (player.UseLuckyItem)
			task = 1;	
		BitConverter.GetBytes (task).CopyTo (data, cnt); //UseLuckyItem
		cnt += 4;
		
		BitConverter.GetBytes (player.MaxReelType).CopyTo (data, cnt); //MaxReelType
		cnt += 4;
				
		if (cnt >= dataCount - 100) {
			dataCount += 2048;
			Array.Resize (ref data, dataCount);
		}
				
		// The seven extra-map catch arrays, one word per element. Both sides iterate the arrays'
		// current lengths, so changing any length shifts every later offset.
		for (int i=0; i<player.mapCatchFishCheck_Ex0.Length; i++) {
			BitConverter.GetBytes (player.mapCatchFishCheck_Ex0 [i]).CopyTo (data, cnt);
			cnt += 4;
			if (cnt >= dataCount - 100) {
				dataCount += 2048;
				Array.Resize (ref data, dataCount);
			}
		}
		for (int i=0; i<player.mapCatchFishCheck_Ex1.Length; i++) {
			BitConverter.GetBytes (player.mapCatchFishCheck_Ex1 [i]).CopyTo (data, cnt);
			cnt += 4;
			if (cnt >= dataCount - 100) {
				dataCount += 2048;
				Array.Resize (ref data, dataCount);
			}
		}
		for (int i=0; i<player.mapCatchFishCheck_Ex2.Length; i++) {
			BitConverter.GetBytes (player.mapCatchFishCheck_Ex2 [i]).CopyTo (data, cnt);
			cnt += 4;
			if (cnt >= dataCount - 100) {
				dataCount += 2048;
				Array.Resize (ref data, dataCount);
			}
		}
		for (int i=0; i<player.mapCatchFishCheck_Ex3.Length; i++) {
			BitConverter.GetBytes (player.mapCatchFishCheck_Ex3 [i]).CopyTo (data, cnt);
			cnt += 4;
			if (cnt >= dataCount - 100) {
				dataCount += 2048;
				Array.Resize (ref data, dataCount);
			}
		}
		for (int i=0; i<player.mapCatchFishCheck_Ex4.Length; i++) {
			BitConverter.GetBytes (player.mapCatchFishCheck_Ex4 [i]).CopyTo (data, cnt);
			cnt += 4;
			if (cnt >= dataCount - 100) {
				dataCount += 2048;
				Array.Resize (ref data, dataCount);
			}
		}
		for (int i=0; i<player.mapCatchFishCheck_Ex5.Length; i++) {
			BitConverter.GetBytes (player.mapCatchFishCheck_Ex5 [i]).CopyTo (data, cnt);
			cnt += 4;
			if (cnt >= dataCount - 100) {
				dataCount += 2048;
				Array.Resize (ref data, dataCount);
			}
		}
		for (int i=0; i<player.mapCatchFishCheck_Ex6.Length; i++) {
			BitConverter.GetBytes (player.mapCatchFishCheck_Ex6 [i]).CopyTo (data, cnt);
			cnt += 4;
			if (cnt >= dataCount - 100) {
				dataCount += 2048;
				Array.Resize (ref data, dataCount);
			}
		}
		
		
		if (cnt >= dataCount - 100) {
			dataCount += 2048;
			Array.Resize (ref data, dataCount);
		}
		// Eight more zero bytes, which are counted in cnt and so included in the encrypted length.
		cnt += 8; // 출력하지 않기 위해서			
		
		
		// Encrypts only the used cnt bytes and prefixes the result with cnt in plain form. For
		// example, cnt 600 gives a 604-byte record whose first word is 600, which DataLoad uses as
		// its decrypt length.
		byte[] encrytData = EncryptFile (data, cnt, sSecretKey);
		byte[] encrytDataFile = new byte[encrytData.Length + 4];
		Array.Copy (BitConverter.GetBytes (cnt), 0, encrytDataFile, 0, 4);
		Array.Copy (encrytData, 0, encrytDataFile, 4, encrytData.Length);          
		FileSavePrefers (fileName, encrytDataFile);                           
		
		// Saving progress also saves the normal-mode catch flags and the map quest data, and each
		// of those is gated by IsNotSave on its own.
		FishCatchDataNormalModeSave ();
		MapQuestSave ();
	}
	/// <summary>
	/// Returns -1 when there is no stored blob, it is under 4 bytes, or the magic word differs, and
	/// returns 1 otherwise. Loaded rods, lures, lines, items, fish and shop goods are added to the
	/// existing collections, and nothing here clears them first.
	/// </summary>
	public int DataLoad ()
	{
		Player player = Player.Instance ();
		
		SetUserData ();
		fileName = savePath + "data";
		
		byte[] rowEncrytData = FileLoadPrefers (fileName);
		if (rowEncrytData == null || rowEncrytData.Length < 4)
			return -1;
		byte[] rowCount = new byte[4];
		Array.Copy (rowEncrytData, 0, rowCount, 0, 4);          
		int decryndataCount = BitConverter.ToInt32 (rowCount, 0);  
		
		// Room for 1024 extra zero bytes after the ciphertext, so the decryptor receives more
		// input than was stored. Only decryndataCount bytes are read back out.
		byte[] encrytData = new byte[decryndataCount + 1024];
		
		Array.Copy (rowEncrytData, 4, encrytData, 0, rowEncrytData.Length - 4);
		
		byte[] decrytData = DecryptFile (encrytData, decryndataCount, sSecretKey);          
		
		encrytData = decrytData;

		int nReadPos = 0;
		int tempChk = 0;
		
		tempChk = BitConverter.ToInt32 (encrytData, nReadPos);
		nReadPos += 4;
		if (tempChk != 1000000)			
			return -1; // 데이터 파일이 잘못됨
			
		// The generated key bytes are copied out and not used; the 10-byte skip mirrors DataSave.
		byte[] keyGen = new byte [10];
		System.Array.ConstrainedCopy (encrytData, nReadPos, keyGen, 0, 10);
		
		nReadPos += 10;
		
		int len = BitConverter.ToInt32 (encrytData, nReadPos);
		nReadPos += 4;
		// The stored length is capped at the 80-byte slot. The read position then always advances
		// the full 80 bytes, whatever the name's length.
		if (len > 80)
			len = 80;
		byte[] strData = new byte [len];
		System.Array.ConstrainedCopy (encrytData, nReadPos, strData, 0, len);
		
		player.PlayerName = System.Text.Encoding.UTF8.GetString (strData);
		
		nReadPos += 80;
		
		player.Coins = BitConverter.ToInt32 (encrytData, nReadPos);
		nReadPos += 4;
		
		player.Bucks = BitConverter.ToInt32 (encrytData, nReadPos);
		nReadPos += 4;
		
		player.OpenExMap = BitConverter.ToInt32 (encrytData, nReadPos);
		nReadPos += 4;
		
		// Rods
		int rodCount = BitConverter.ToInt32 (encrytData, nReadPos);
		nReadPos += 4;
		
		for (int i = 0; i < rodCount; i++) {
			int id = BitConverter.ToInt32 (encrytData, nReadPos);
			nReadPos += 4;
			// Each rod object comes from GlobalData by id, has the saved fields applied, and is
			// reparented under the player before being added to the inventory.
			RodData rodData = GlobalData.Instance ().GetRodDataFromID (id);
			
			rodData.CurDuration = BitConverter.ToSingle (encrytData, nReadPos);
			nReadPos += 4;
			
			rodData.CurMaxDuration = BitConverter.ToSingle (encrytData, nReadPos);
			nReadPos += 4;
			
			rodData.Named = BitConverter.ToInt32 (encrytData, nReadPos);
			nReadPos += 4;
			
			int UpgradeLevel = BitConverter.ToInt32 (encrytData, nReadPos);
			rodData.SetUpgradeLevel (UpgradeLevel);				
			nReadPos += 4;
			
			// The stored maximum upgrade level is skipped and replaced with 9.
			rodData.MaxUpgradeLevel = 9;
			nReadPos += 4;
			
			rodData.PartNumber = BitConverter.ToInt32 (encrytData, nReadPos);
			nReadPos += 4;
			
			rodData.transform.parent = player.transform;
			
			player.Inventory.AddRodData (rodData);
		}
		
		// The first word serves as both the part number and the index to select, and the second
		// word, the saved part number, is skipped.
		int v = BitConverter.ToInt32 (encrytData, nReadPos);
		nReadPos += 4;
		player.SelectedRodPartNumber = v;
		nReadPos += 4;
		player.SelectRodIndex (v);
		
		
		// Lures
		int lureCount = BitConverter.ToInt32 (encrytData, nReadPos);
		nReadPos += 4;
		
		for (int i = 0; i < lureCount; i++) {
			int id = BitConverter.ToInt32 (encrytData, nReadPos);
			nReadPos += 4;
			
			LureData lure = GlobalData.Instance ().GetLureDataFromID (id);
			lure.Quantity = BitConverter.ToInt32 (encrytData, nReadPos);
			nReadPos += 4;
			
			lure.transform.parent = player.transform;
			
			player.Inventory.AddLureData (lure);
		}
		v = BitConverter.ToInt32 (encrytData, nReadPos);
		nReadPos += 4;
		// The lure selection is applied only when at least one lure was loaded. The word is always
		// consumed so later offsets stay aligned.
		if (lureCount != 0)
			player.SelectLureIndex (v);
		
		
		// Lines
		int lineCount = BitConverter.ToInt32 (encrytData, nReadPos);
		nReadPos += 4;
		
		for (int i = 0; i < lineCount; i++) {
			int id = BitConverter.ToInt32 (encrytData, nReadPos);
			nReadPos += 4;
			
			LineData line = GlobalData.Instance ().GetLineDataFromID (id);
			
			line.CurDuration = BitConverter.ToSingle (encrytData, nReadPos);
			nReadPos += 4;
			
			line.CurMaxDuration = BitConverter.ToSingle (encrytData, nReadPos);
			nReadPos += 4;
			
			line.Named = BitConverter.ToInt32 (encrytData, nReadPos);
			nReadPos += 4;
			
			int UpgradeLevel = BitConverter.ToInt32 (encrytData, nReadPos);				
			line.SetUpgradeLevel (UpgradeLevel);				
			
			nReadPos += 4;
			
			line.MaxUpgradeLevel = 9;
			nReadPos += 4;
			
			line.PartNumber = BitConverter.ToInt32 (encrytData, nReadPos);
			nReadPos += 4;
			
			line.transform.parent = player.transform;
			
			player.Inventory.AddLineData (line);
		}
		
		
		// Both reads take the same word, which becomes both the selected line part number and the
		// index. The second saved word is then skipped.
		v = BitConverter.ToInt32 (encrytData, nReadPos);
		v = BitConverter.ToInt32 (encrytData, nReadPos);
		nReadPos += 4;
		player.SelectedLinePartNumber = v;
		player.SelectLineIndex (v);
		nReadPos += 4;
		
		
		// Items
		int itemCount = BitConverter.ToInt32 (encrytData, nReadPos);
		nReadPos += 4;
		
		for (int i = 0; i < itemCount; i++) {
			int id = BitConverter.ToInt32 (encrytData, nReadPos);
			nReadPos += 4;
			
			ItemData item = GlobalData.Instance ().GetItemDataFromID (id);
			item.Quantity = BitConverter.ToInt32 (encrytData, nReadPos);
			nReadPos += 4;
			
			item.transform.parent = player.transform;
			
			player.Inventory.AddItemData (item);
		}
		int fashTankLevel= BitConverter.ToInt32 (encrytData, nReadPos);
		nReadPos += 4;
		
		player.FishTanks.SetLevel (fashTankLevel);
		
		// Fish tank
		int fishCount = BitConverter.ToInt32 (encrytData, nReadPos); // fish count
		nReadPos += 4;
		
		for (int i = 0; i < fishCount; i++) {
			int id = BitConverter.ToInt32 (encrytData, nReadPos);
			nReadPos += 4;
			
			float size = BitConverter.ToSingle (encrytData, nReadPos);
			nReadPos += 4;
			
			// Fish come from GetFishDataOriginal with the saved size applied, and LaodFishData
			// adds them to the tank.
			FishData fish = GlobalData.Instance ().GetFishDataOriginal (id);
			fish.Size = size;
			player.FishTanks.LaodFishData (fish);
		}
		
		
		fishCount = BitConverter.ToInt32 (encrytData, nReadPos); // fish count
		nReadPos += 4;
		
		// Reads the (index, size) pairs written from the best-size table and sets each entry
		// again; indices that were not saved are left untouched.
		for (int i = 0; i < fishCount; i++) {
			int id = BitConverter.ToInt32 (encrytData, nReadPos);
			nReadPos += 4;
			
			float size = BitConverter.ToSingle (encrytData, nReadPos);
			nReadPos += 4;
			
			player.FishTanks.SetBestSize (id, size);
		}
		
		
		FishingStore store = FishingStore.Instance ();
		
		
		// Rods
		fishCount = BitConverter.ToInt32 (encrytData, nReadPos);
		nReadPos += 4;
		
		// Ids are always read so the position stays aligned, but shop goods are added only when
		// Support.B_GLU is false. The same holds for the lure and line loops below.
		for (int i = 0; i < fishCount; i++) {
			int id = BitConverter.ToInt32 (encrytData, nReadPos);
			nReadPos += 4;
			if (!Support.B_GLU) {
				RodData rod = GlobalData.Instance ().GetRodDataFromID (id);
				rod.transform.parent = store.transform;
				store.SalesGoods.AddRodData (rod);
			}
		}
		
		fishCount = BitConverter.ToInt32 (encrytData, nReadPos);
		nReadPos += 4;
		
		for (int i = 0; i < fishCount; i++) {
			int id = BitConverter.ToInt32 (encrytData, nReadPos);
			nReadPos += 4;
			if (!Support.B_GLU) {
				LureData lure = GlobalData.Instance ().GetLureDataFromID (id);
				lure.transform.parent = store.transform;
				store.SalesGoods.AddLureData (lure);
			}
		}
		
		
		// Lines
		fishCount = BitConverter.ToInt32 (encrytData, nReadPos);
		nReadPos += 4;
		
		for (int i = 0; i < fishCount; i++) {
			int id = BitConverter.ToInt32 (encrytData, nReadPos);
			nReadPos += 4;
			if (!Support.B_GLU) {
				LineData Line = GlobalData.Instance ().GetLineDataFromID (id);
			
				Line.transform.parent = store.transform;
				
				store.SalesGoods.AddLineData (Line);
			}
		}
	
        {
			int rank = BitConverter.ToInt32 (encrytData, nReadPos);
			nReadPos += 4;
			int rPoint = BitConverter.ToInt32 (encrytData, nReadPos);
			nReadPos += 4;
			int rTPoint = BitConverter.ToInt32 (encrytData, nReadPos);
			nReadPos += 4;
			Player.Instance ().rankMan.SetCurRank (rank, rPoint, rTPoint);
		}
		// Skips the seven reserved words that DataSave leaves as zero.
		nReadPos += 4;
		nReadPos += 4;
		nReadPos += 4;
		nReadPos += 4;
		nReadPos += 4;
		nReadPos += 4;
		nReadPos += 4;
		
		QuestInfoData.nUpgradeItemCount = BitConverter.ToInt32 (encrytData, nReadPos);
		nReadPos += 4;
		QuestInfoData.nCoinCount = BitConverter.ToInt32 (encrytData, nReadPos);
		nReadPos += 4;
		QuestInfoData.nBucksCount = BitConverter.ToInt32 (encrytData, nReadPos);
		nReadPos += 4;
		QuestInfoData.nUsePheromonCount = BitConverter.ToInt32 (encrytData, nReadPos);
		nReadPos += 4;
		
		QuestInfoData.nExMissionCount = BitConverter.ToInt32 (encrytData, nReadPos);
		nReadPos += 4;	
				
		// Skips the two reserved words and the saved tutorial flag.
		nReadPos += 4;
		nReadPos += 4;
		nReadPos += 4;
				
		GlobalData.Instance ().SyncBucks = BitConverter.ToInt32 (encrytData, nReadPos);
		nReadPos += 4;
				
		int temp = BitConverter.ToInt32 (encrytData, nReadPos);
		player.UseReelItem = temp == 0 ? false : true;
		nReadPos += 4;
				
		temp = BitConverter.ToInt32 (encrytData, nReadPos);
		player.UsePeromon = temp == 0 ? false : true;
		nReadPos += 4;
				
		temp = BitConverter.ToInt32 (encrytData, nReadPos);
		player.UseLuckyItem = temp == 0 ? false : true;
		nReadPos += 4;
				
		player.MaxReelType = BitConverter.ToInt32 (encrytData, nReadPos);
		nReadPos += 4;
				
		// A stored MaxReelType of 0 or below is replaced with a default. That default is 1 only
		// when Support.B_GLU is false and GlobalData.FreeVersion is false, and 0 in every other
		// case.
		if (!Support.B_GLU) {
			if (player.MaxReelType <= 0) {
				if (GlobalData.Instance ().FreeVersion)
					player.MaxReelType = 0; // 무료버전일때는 5종을 공유한다..
				else
					player.MaxReelType = 1;	
			}
		} else {
			if (player.MaxReelType <= 0)
				player.MaxReelType = 0;	// 무료버전일때는 5종을 공유한다..
		}
	
				// A blob that ends early throws inside these loops and is swallowed. Arrays keep
				// the values read before the failure, and the method still returns 1.
				try {
			for (int i=0; i<player.mapCatchFishCheck_Ex0.Length; i++) {
				player.mapCatchFishCheck_Ex0 [i] = BitConverter.ToInt32 (encrytData, nReadPos);
				nReadPos += 4;
			}
			for (int i=0; i<player.mapCatchFishCheck_Ex1.Length; i++) {
				player.mapCatchFishCheck_Ex1 [i] = BitConverter.ToInt32 (encrytData, nReadPos);
				nReadPos += 4;
			}
			for (int i=0; i<player.mapCatchFishCheck_Ex2.Length; i++) {
				player.mapCatchFishCheck_Ex2 [i] = BitConverter.ToInt32 (encrytData, nReadPos);
				nReadPos += 4;
			}
			for (int i=0; i<player.mapCatchFishCheck_Ex3.Length; i++) {
				player.mapCatchFishCheck_Ex3 [i] = BitConverter.ToInt32 (encrytData, nReadPos);
				nReadPos += 4;
			}
			for (int i=0; i<player.mapCatchFishCheck_Ex4.Length; i++) {
				player.mapCatchFishCheck_Ex4 [i] = BitConverter.ToInt32 (encrytData, nReadPos);
				nReadPos += 4;
			}
			for (int i=0; i<player.mapCatchFishCheck_Ex5.Length; i++) {
				player.mapCatchFishCheck_Ex5 [i] = BitConverter.ToInt32 (encrytData, nReadPos);
				nReadPos += 4;
			}
			for (int i=0; i<player.mapCatchFishCheck_Ex6.Length; i++) {
				player.mapCatchFishCheck_Ex6 [i] = BitConverter.ToInt32 (encrytData, nReadPos);
				nReadPos += 4;
			}
		} catch {
			// 처음 불러올때 오류가 발생할수 있기 때문에 try cath 
		}
		return 1;
	}
	
	/// <summary>
	/// Resets the player, the shop and SyncBucks, but does not touch PlayerPrefs. The data stored
	/// there remains until the next save overwrites it.
	/// </summary>
	public void DataReset ()
	{
		Player player = Player.Instance ();
		player.Reset ();

		FishingStore store = FishingStore.Instance ();
		store.Reset ();
		
		GlobalData.Instance ().SyncBucks = 0;
	}
	/// <summary>
	/// Writes eleven words, unencrypted and without checking IsNotSave. The first five fields go
	/// through the float overload and the rest through the int overload, so the field types decide
	/// the bytes and OptionLoad's readers must match them. The last word is always 0.
	/// </summary>
	public void OptionSave ()
	{
		fileName = savePath + "option";
		byte[] data = new byte[44];
		SettingData option = SettingData.Instance ();
		int cnt = 0;
		BitConverter.GetBytes (option.musicVolume).CopyTo (data, cnt);
		cnt += 4;
		BitConverter.GetBytes (option.soundVolume).CopyTo (data, cnt);
		cnt += 4;
		
		
		BitConverter.GetBytes (option.reelPosX).CopyTo (data, cnt);
		cnt += 4;
		BitConverter.GetBytes (option.reelPosY).CopyTo (data, cnt);
		cnt += 4;
		BitConverter.GetBytes (option.reelScale).CopyTo (data, cnt);
		cnt += 4;
		
		BitConverter.GetBytes (option.reelPosType).CopyTo (data, cnt);
		cnt += 4;
		BitConverter.GetBytes (option.handleWay).CopyTo (data, cnt);
		cnt += 4;
		BitConverter.GetBytes (option.reelSkinType).CopyTo (data, cnt);
		cnt += 4;
		
		BitConverter.GetBytes (option.vibration).CopyTo (data, cnt);
		cnt += 4;
		BitConverter.GetBytes (option.replay).CopyTo (data, cnt);
		cnt += 4;
		
		BitConverter.GetBytes (0).CopyTo (data, cnt);
		cnt += 4;
		
		
		FileSavePrefers (fileName, data);
			
	}
	
	/// <summary>
	/// Returns false when nothing is stored. It reads ten words and ignores the eleventh, and
	/// stored data shorter than 40 bytes makes BitConverter throw.
	/// </summary>
	public bool OptionLoad ()
	{
		SetUserData ();
		
		SettingData option = SettingData.Instance ();
		fileName = savePath + "option";
		byte[] data = FileLoadPrefers (fileName);
		if (data == null)
			return false;
		int cnt = 0;
		option.musicVolume = BitConverter.ToSingle (data, cnt);
		cnt += 4;
		option.soundVolume = BitConverter.ToSingle (data, cnt);
		cnt += 4;
		option.reelPosX = BitConverter.ToSingle (data, cnt);
		cnt += 4;
		option.reelPosY = BitConverter.ToSingle (data, cnt);
		cnt += 4;
		option.reelScale = BitConverter.ToSingle (data, cnt);
		cnt += 4;
		option.reelPosType = BitConverter.ToInt32 (data, cnt);
		cnt += 4;
		option.handleWay = BitConverter.ToInt32 (data, cnt);
		cnt += 4;
		option.reelSkinType = BitConverter.ToInt32 (data, cnt);
		cnt += 4;
		option.vibration = BitConverter.ToInt32 (data, cnt);
		cnt += 4;
		option.replay = BitConverter.ToInt32 (data, cnt);
		cnt += 4;
		return true;
	}
	
	/// <summary>
	/// Eight int counters in 32 bytes, unencrypted and not gated by IsNotSave. It uses savePath as
	/// is, without calling SetUserData.
	/// </summary>
	public void AchivementSave ()
	{
		fileName = savePath + "achivement";
		byte[] data = new byte[32];
		
		int cnt = 0;
		BitConverter.GetBytes (GameCenterData.fishingCount).CopyTo (data, cnt);
		cnt += 4;
		BitConverter.GetBytes (GameCenterData.questCount).CopyTo (data, cnt);
		cnt += 4;
		BitConverter.GetBytes (GameCenterData.fishAlbumCount).CopyTo (data, cnt);
		cnt += 4;
		BitConverter.GetBytes (GameCenterData.treasureBox).CopyTo (data, cnt);
		cnt += 4;
		BitConverter.GetBytes (GameCenterData.pearlCount).CopyTo (data, cnt);
		cnt += 4;
		BitConverter.GetBytes (GameCenterData.missionBottle).CopyTo (data, cnt);
		cnt += 4;
		BitConverter.GetBytes (GameCenterData.trashCanCount).CopyTo (data, cnt);
		cnt += 4;
		BitConverter.GetBytes (GameCenterData.releaseCount).CopyTo (data, cnt);
		cnt += 4;
		FileSavePrefers (fileName, data);
	}
	
	/// <summary>
	/// Reads the eight counters in save order and returns false only when nothing is stored.
	/// </summary>
	public bool AchivementLoad ()
	{
		fileName = savePath + "achivement";
		byte[] data = FileLoadPrefers (fileName);
		if (data == null)
			return false;
		
		int cnt = 0;
		
		GameCenterData.fishingCount = BitConverter.ToInt32 (data, cnt);
		cnt += 4;
		GameCenterData.questCount = BitConverter.ToInt32 (data, cnt);
		cnt += 4;
		GameCenterData.fishAlbumCount = BitConverter.ToInt32 (data, cnt);
		cnt += 4;
		GameCenterData.treasureBox = BitConverter.ToInt32 (data, cnt);
		cnt += 4;
		GameCenterData.pearlCount = BitConverter.ToInt32 (data, cnt);
		cnt += 4;
		GameCenterData.missionBottle = BitConverter.ToInt32 (data, cnt);
		cnt += 4;
		GameCenterData.trashCanCount = BitConverter.ToInt32 (data, cnt);
		cnt += 4;
		GameCenterData.releaseCount = BitConverter.ToInt32 (data, cnt);
		cnt += 4;
		
		return true;
	}
	
	/// <summary>
	/// Keyed on dataPath rather than savePath, so one value is shared by all users on the device.
	/// Authentication plus one zero word gives 8 encrypted bytes.
	/// </summary>
	public void GlobalSave ()
	{
		if (IsNotSave)
			return;
		fileName = dataPath + "Global";
			
		byte[] data = new byte[20];
		
		int cnt = 0;
		BitConverter.GetBytes (GlobalData.Instance ().Authentication).CopyTo (data, cnt);
		cnt += 4;
		cnt += 4; // 출력하지 않기 위해서			
		byte[] encrytData = EncryptFile (data, cnt, sSecretKey);
		FileSavePrefers (fileName, encrytData);
		
	}
	
	/// <summary>
	/// Pads the stored bytes with 1024 zeros and decrypts only the first 4, which is the
	/// Authentication word.
	/// </summary>
	public bool GlobalLoad ()
	{
		fileName = dataPath + "Global";
		byte[] rowEncrytData = FileLoadPrefers (fileName);
		if (rowEncrytData == null)
			return false;
		
		byte[] encrytData = new byte[rowEncrytData.Length + 1024];
		Array.Copy (rowEncrytData, 0, encrytData, 0, rowEncrytData.Length);
		byte[] decrytData = DecryptFile (encrytData, 4, sSecretKey);
		rowEncrytData = decrytData;
		
		int cnt = 0;
		GlobalData.Instance ().Authentication = BitConverter.ToInt32 (rowEncrytData, cnt);
		cnt += 4;
		
		return true;
	}
	
	/// <summary>
	/// Stores the seven normal-mode catch arrays unencrypted. It writes the whole buffer, trailing
	/// zeros included, so the stored length is always a multiple of 2048.
	/// </summary>
	public void FishCatchDataNormalModeSave ()
	{
		if (IsNotSave)
			return;
		fileName = savePath + "fcdnm";
		
		byte[] data = new byte[2048];
		int dataCount = 2048;
		int cnt = 0;
		Player player = Player.Instance ();
		
		for (int i=0; i<player.mapCatchFishCheck_0.Length; i++) {
			BitConverter.GetBytes (player.mapCatchFishCheck_0 [i]).CopyTo (data, cnt);
			cnt += 4;
			if (cnt >= dataCount - 100) {
				dataCount += 2048;
				Array.Resize (ref data, dataCount);
			}
		}
		for (int i=0; i<player.mapCatchFishCheck_1.Length; i++) {
			BitConverter.GetBytes (player.mapCatchFishCheck_1 [i]).CopyTo (data, cnt);
			cnt += 4;
			if (cnt >= dataCount - 100) {
				dataCount += 2048;
				Array.Resize (ref data, dataCount);
			}
		}
		for (int i=0; i<player.mapCatchFishCheck_2.Length; i++) {
			BitConverter.GetBytes (player.mapCatchFishCheck_2 [i]).CopyTo (data, cnt);
			cnt += 4;
			if (cnt >= dataCount - 100) {
				dataCount += 2048;
				Array.Resize (ref data, dataCount);
			}
		}
		for (int i=0; i<player.mapCatchFishCheck_3.Length; i++) {
			BitConverter.GetBytes (player.mapCatchFishCheck_3 [i]).CopyTo (data, cnt);
			cnt += 4;
			if (cnt >= dataCount - 100) {
				dataCount += 2048;
				Array.Resize (ref data, dataCount);
			}
		}
		for (int i=0; i<player.mapCatchFishCheck_4.Length; i++) {
			BitConverter.GetBytes (player.mapCatchFishCheck_4 [i]).CopyTo (data, cnt);
			cnt += 4;
			if (cnt >= dataCount - 100) {
				dataCount += 2048;
				Array.Resize (ref data, dataCount);
			}
		}
		for (int i=0; i<player.mapCatchFishCheck_5.Length; i++) {
			BitConverter.GetBytes (player.mapCatchFishCheck_5 [i]).CopyTo (data, cnt);
			cnt += 4;
			if (cnt >= dataCount - 100) {
				dataCount += 2048;
				Array.Resize (ref data, dataCount);
			}
		}
		for (int i=0; i<player.mapCatchFishCheck_6.Length; i++) {
			BitConverter.GetBytes (player.mapCatchFishCheck_6 [i]).CopyTo (data, cnt);
			cnt += 4;
			if (cnt >= dataCount - 100) {
				dataCount += 2048;
				Array.Resize (ref data, dataCount);
			}
		}
		
		if (cnt >= dataCount - 100) {
			dataCount += 2048;
			Array.Resize (ref data, dataCount);
		}
		
		FileSavePrefers (fileName, data);                           
	}
	
	public bool FishCatchDataNormalModeLoad ()
	{
		fileName = savePath + "fcdnm";
		byte[] encrytData = FileLoadPrefers (fileName);
		if (encrytData == null)
			return false;
		
		
		// Copies into a fixed 3072-byte buffer. Stored data longer than that makes Array.Copy
		// throw before the try block, while shorter data leaves zero-filled space after the copied
		// bytes.
		int dataCount = 2048;
		byte[] data = new byte[dataCount + 1024];
		System.Array.Copy (encrytData, 0, data, 0, encrytData.Length);
		
		Player player = Player.Instance ();
		int cnt = 0;
		// Any read past the end is swallowed, so the arrays keep whatever was filled before it,
		// and the method returns true whenever data existed.
		try {
			for (int i=0; i<player.mapCatchFishCheck_0.Length; i++) {
				player.mapCatchFishCheck_0 [i] = BitConverter.ToInt32 (data, cnt);
				cnt += 4;
			}
			for (int i=0; i<player.mapCatchFishCheck_1.Length; i++) {
				player.mapCatchFishCheck_1 [i] = BitConverter.ToInt32 (data, cnt);
				cnt += 4;
			}
			for (int i=0; i<player.mapCatchFishCheck_2.Length; i++) {
				player.mapCatchFishCheck_2 [i] = BitConverter.ToInt32 (data, cnt);
				cnt += 4;
			}
			for (int i=0; i<player.mapCatchFishCheck_3.Length; i++) {
				player.mapCatchFishCheck_3 [i] = BitConverter.ToInt32 (data, cnt);
				cnt += 4;
			}
			for (int i=0; i<player.mapCatchFishCheck_4.Length; i++) {
				player.mapCatchFishCheck_4 [i] = BitConverter.ToInt32 (data, cnt);
				cnt += 4;
			}
			for (int i=0; i<player.mapCatchFishCheck_5.Length; i++) {
				player.mapCatchFishCheck_5 [i] = BitConverter.ToInt32 (data, cnt);
				cnt += 4;
			}
			for (int i=0; i<player.mapCatchFishCheck_6.Length; i++) {
				player.mapCatchFishCheck_6 [i] = BitConverter.ToInt32 (data, cnt);
				cnt += 4;
			}
		} catch {
		
		}
		return true;
	}
	
	
	
	
	/// <summary>
	/// Same growable, unencrypted layout as the catch-flag save, covering the four map quest arrays
	/// in a fixed order that MapQuestLoad repeats.
	/// </summary>
	public void MapQuestSave ()
	{
		if (IsNotSave)
			return;
		fileName = savePath + "mqld";
		
		byte[] data = new byte[2048];
		int dataCount = 2048;
		int cnt = 0;
		Player player = Player.Instance ();
		
		for (int i=0; i<player.MapQuest_Lv_Normal.Length; i++) {
			BitConverter.GetBytes (player.MapQuest_Lv_Normal [i]).CopyTo (data, cnt);
			cnt += 4;
			if (cnt >= dataCount - 100) {
				dataCount += 2048;
				Array.Resize (ref data, dataCount);
			}
		}
		for (int i=0; i<player.MapQuest_Lv_Ex.Length; i++) {
			BitConverter.GetBytes (player.MapQuest_Lv_Ex [i]).CopyTo (data, cnt);
			cnt += 4;
			if (cnt >= dataCount - 100) {
				dataCount += 2048;
				Array.Resize (ref data, dataCount);
			}
		}
		for (int i=0; i<player.MapQuest_FishEA_Normal.Length; i++) {
			BitConverter.GetBytes (player.MapQuest_FishEA_Normal [i]).CopyTo (data, cnt);
			cnt += 4;
			if (cnt >= dataCount - 100) {
				dataCount += 2048;
				Array.Resize (ref data, dataCount);
			}
		}
		for (int i=0; i<player.MapQuest_FishEA_Ex.Length; i++) {
			BitConverter.GetBytes (player.MapQuest_FishEA_Ex [i]).CopyTo (data, cnt);
			cnt += 4;
			if (cnt >= dataCount - 100) {
				dataCount += 2048;
				Array.Resize (ref data, dataCount);
			}
		}
		if (cnt >= dataCount - 100) {
			dataCount += 2048;
			Array.Resize (ref data, dataCount);
		}
		FileSavePrefers (fileName, data);                           
		
	}
	public bool MapQuestLoad ()
	{
		fileName = savePath + "mqld";
		byte[] encrytData = FileLoadPrefers (fileName);
		if (encrytData == null)
			return false;
		
		
		// Uses the same fixed 3072-byte copy as the catch-flag load, so the same size limit
		// applies to the stored data.
		int dataCount = 2048;
		byte[] data = new byte[dataCount + 1024];
		System.Array.Copy (encrytData, 0, data, 0, encrytData.Length);
		
		Player player = Player.Instance ();
		int cnt = 0;
		try {
			for (int i=0; i<player.MapQuest_Lv_Normal.Length; i++) {
				player.MapQuest_Lv_Normal [i] = BitConverter.ToInt32 (data, cnt);
				cnt += 4;
			}
			for (int i=0; i<player.MapQuest_Lv_Ex.Length; i++) {
				player.MapQuest_Lv_Ex [i] = BitConverter.ToInt32 (data, cnt);
				cnt += 4;
			}
			for (int i=0; i<player.MapQuest_FishEA_Normal.Length; i++) {
				player.MapQuest_FishEA_Normal [i] = BitConverter.ToInt32 (data, cnt);
				cnt += 4;
			}
			for (int i=0; i<player.MapQuest_FishEA_Ex.Length; i++) {
				player.MapQuest_FishEA_Ex [i] = BitConverter.ToInt32 (data, cnt);
				cnt += 4;
			}
		} catch {
		}
		return true;
	}
	
	
	
	
	/// <summary>
	/// Appends the language suffix chosen by GlobalData.AppLanguage to the resource path. If no
	/// TextAsset is found, Resources.Load gives null and ToString throws, and a JSON root that is
	/// not an object makes the cast return null.
	/// </summary>
	public Dictionary<string,object> loadJsonData (string path)
	{
		TextAsset textString = Resources.Load (path + GlobalData.langStrPath [GlobalData.AppLanguage]) as TextAsset;
		Dictionary<string, object> dic = Json.Deserialize (textString.ToString ()) as Dictionary<string,object>;
		return dic;
	}
	/// <summary>
	/// Same as loadJsonData but without a language suffix, so path must name the resource exactly.
	/// </summary>
	public Dictionary<string,object> loadJsonDataTxt (string path)
	{
		TextAsset textString = Resources.Load (path) as TextAsset;
		Dictionary<string, object> dic = Json.Deserialize (textString.ToString ()) as Dictionary<string,object>;
		return dic;
	}
	
	/// <summary>
	/// Resets the player and the shop as DataReset does, but leaves GlobalData.SyncBucks unchanged.
	/// </summary>
	public void DataSyncReset ()
	{
		Player player = Player.Instance ();
		player.Reset ();

		FishingStore store = FishingStore.Instance ();
		store.Reset ();
		
	}
	
	public void DataSyncLoadAll ()
	{
	}
}
