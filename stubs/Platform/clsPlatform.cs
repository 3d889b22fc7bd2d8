// Stands for the cabinet platform device (vendor library Platform.clsPlatform): battery-backed
// records, kept in one file in the working folder so they last across restarts, and the button
// board, which keeps a held state per button that its caller can set and the lamp outputs set on it.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Platform
{
	public class clsPlatform
	{
		/// <summary>The file standing for the battery-backed memory.</summary>
		public const string RecordFile = "nvram.dat";

		// (record id, index) -> record bytes
		readonly SortedDictionary<(int, int), byte[]> records = new SortedDictionary<(int, int), byte[]>();

		/// <summary>Lamp and meter outputs as last set (the game's IOButtonEvent.OutputButtonEvents 0..13).</summary>
		public byte[] Outputs { get; } = new byte[14];

		/// <summary>Reads the records kept by the last run.</summary>
		public void Open()
		{
			records.Clear();
			if (!File.Exists(RecordFile))
				return;
			using (BinaryReader r = new BinaryReader(File.OpenRead(RecordFile)))
				while (r.BaseStream.Position < r.BaseStream.Length)
					records[(r.ReadInt32(), r.ReadInt32())] = r.ReadBytes(r.ReadInt32());
		}

		/// <summary>The record, or null if it was never written.</summary>
		public byte[] Read(int id, int index)
		{
			byte[] data;
			return records.TryGetValue((id, index), out data) ? data : null;
		}

		/// <summary>Number of records kept under an id.</summary>
		public int Count(int id)
		{
			return records.Keys.Count(k => k.Item1 == id);
		}

		public bool Write(int id, int index, byte[] data)
		{
			records[(id, index)] = data;
			return Save();
		}

		/// <summary>Clears every record.</summary>
		public bool Erase()
		{
			records.Clear();
			return Save();
		}

		bool Save()
		{
			using (BinaryWriter w = new BinaryWriter(File.Create(RecordFile)))
				foreach (KeyValuePair<(int, int), byte[]> r in records)
				{
					w.Write(r.Key.Item1);
					w.Write(r.Key.Item2);
					w.Write(r.Value.Length);
					w.Write(r.Value);
				}
			return true;
		}

		/// <summary>Button inputs (0 held, 1 released), all released until a caller holds one.</summary>
		public byte[] Inputs { get; } = Enumerable.Repeat((byte)1, 17).ToArray();

		public byte GetInput(byte id)
		{
			return Inputs[id];
		}

		public bool SetOutput(byte id, byte value)
		{
			if (id >= Outputs.Length)
				return false;
			Outputs[id] = value;
			return true;
		}
	}
}
