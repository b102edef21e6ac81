// Stand-in for the CLZF2 plug-in (LZF compression, not served by any registry): own LZF coder written from the stream format.
using System;
using System.Collections.Generic;

/// <summary>
/// LZF streams: a control byte c &lt; 32 is followed by c+1 literal bytes; otherwise len = c&gt;&gt;5
/// (7 means "add the next byte"), then the offset byte, and len+2 bytes are copied from
/// ((c&amp;31)&lt;&lt;8 | offset byte) + 1 bytes back in the output.
/// </summary>
public static class CLZF2 {

	const int MaxLiteral = 32, MaxOffset = 8192, MaxMatch = 264, HashSize = 1 << 14;

	public static byte[] Compress(byte[] input){
		List<byte> output = new List<byte>(input.Length + input.Length/32 + 1);
		int[] lastSeen = new int[HashSize];
		for (int i = 0; i < HashSize; i++){lastSeen[i] = -1;}
		int litStart = 0;
		int ip = 0;
		while (ip < input.Length){
			int matchLen = 0, refPos = -1;
			if (ip + 2 < input.Length){
				int h = hash(input, ip);
				refPos = lastSeen[h];
				lastSeen[h] = ip;
				if (refPos >= 0 && ip - refPos <= MaxOffset){
					int maxLen = Math.Min(MaxMatch, input.Length - ip);
					while (matchLen < maxLen && input[refPos + matchLen] == input[ip + matchLen]){matchLen++;}
				}
			}
			if (matchLen < 3){
				ip++;
				if (ip - litStart == MaxLiteral){
					writeLiterals(output, input, litStart, ip);
					litStart = ip;
				}
				continue;
			}
			writeLiterals(output, input, litStart, ip);
			int len = matchLen - 2;
			int off = ip - refPos - 1;
			if (len < 7){
				output.Add((byte)((len << 5) | (off >> 8)));
			} else {
				output.Add((byte)((7 << 5) | (off >> 8)));
				output.Add((byte)(len - 7));
			}
			output.Add((byte)(off & 255));
			// Remember the positions inside the match too, so later repeats can find them.
			for (int k = ip + 1; k < ip + matchLen && k + 2 < input.Length; k++){
				lastSeen[hash(input, k)] = k;
			}
			ip += matchLen;
			litStart = ip;
		}
		writeLiterals(output, input, litStart, ip);
		return output.ToArray();
	}

	public static byte[] Decompress(byte[] input){
		List<byte> output = new List<byte>(input.Length * 2);
		int ip = 0;
		while (ip < input.Length){
			int c = input[ip++];
			if (c < 32){
				if (ip + c + 1 > input.Length){throw new ArgumentException("LZF literal run past the end");}
				for (int k = 0; k <= c; k++){output.Add(input[ip++]);}
				continue;
			}
			int len = c >> 5;
			if (len == 7){
				if (ip >= input.Length){throw new ArgumentException("LZF match truncated");}
				len += input[ip++];
			}
			if (ip >= input.Length){throw new ArgumentException("LZF match truncated");}
			int off = ((c & 31) << 8 | input[ip++]) + 1;
			if (off > output.Count){throw new ArgumentException("LZF back-reference before the start");}
			int from = output.Count - off;
			for (int k = 0; k < len + 2; k++){output.Add(output[from + k]);}
		}
		return output.ToArray();
	}

	static int hash(byte[] data, int at){
		int v = (data[at] << 16) | (data[at + 1] << 8) | data[at + 2];
		return (int)(((uint)v * 2654435761u) >> 18) & (HashSize - 1);
	}

	static void writeLiterals(List<byte> output, byte[] input, int from, int to){
		if (to <= from){return;}
		output.Add((byte)(to - from - 1));
		for (int k = from; k < to; k++){output.Add(input[k]);}
	}
}
