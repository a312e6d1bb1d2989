/*
 * Reads a byte buffer as UTF-8 text one line at a time and parses "key = value" lines into a
 * string dictionary. ReadDictionary drives ReadLine, and both advance the shared mOffset cursor.
 */
using System.Collections.Generic;
using UnityEngine;

public class ByteReader
{
	// Buffer used for reading byte values
	byte[] mBuffer;
	int mOffset = 0;

	public ByteReader (byte[] bytes) { mBuffer = bytes; }
	public ByteReader (TextAsset asset) { mBuffer = asset.bytes; }

	public bool canRead { get { return mBuffer != null && mOffset < mBuffer.Length; } }

	static string ReadLine (byte[] buffer, int start, int count)
	{
		return System.Text.Encoding.UTF8.GetString(buffer, start, count);
	}

	public string ReadLine ()
	{
		// Bytes below 32 are skipped first, so blank lines, leading tabs and the LF of a CRLF pair
		// are all consumed here. The scan then stops at the next CR or LF, and the offset moves
		// past it. Null means the buffer is exhausted.
		int max = mBuffer.Length;

		// Skip empty characters
		while (mOffset < max && mBuffer[mOffset] < 32) ++mOffset;
		int end = mOffset;

		if (end < max)
		{
			for (; ; ++end)
			{
				if (end == max) break;
				int ch = mBuffer[end];
				if (ch == '\n' || ch == '\r') break;
			}
			string line = ReadLine(mBuffer, mOffset, end - mOffset);
			mOffset = end + 1;
			return line;
		}
		mOffset = max;
		return null;
	}

	public Dictionary<string, string> ReadDictionary ()
	{
		Dictionary<string, string> dict = new Dictionary<string, string>();

		while (canRead)
		{
			string line = ReadLine();
			if (line == null) break;

			// Ignore comments
			if (line.StartsWith("//")) continue;

			// The line splits at the first '=' only, so values may contain '='. The literal two
			// characters backslash-n become a newline, and a repeated key keeps its last value.
			int index = line.IndexOf('=');
			if (index < 0) continue;

			string[] split = new string[2];
			split[0] = line.Substring(0, index);
			split[1] = line.Substring(index + 1);

			if (split.Length == 2)
			{
				string key = split[0].Trim();
				string val = split[1].Trim().Replace("\\n", "\n");
				dict[key] = val;
			}
		}
		return dict;
	}
}
