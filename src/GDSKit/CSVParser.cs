using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace GDSKit
{
	/// <summary>
	/// Reads the text of one design table. The first line names the columns and every later line
	/// is one row with that many cells. Cells are separated by commas; a cell in double quotes may
	/// hold commas, line breaks and doubled quotes. A composed cell lists its entries separated by
	/// ';' (GetAsStructArray), and an entry or a plain struct cell lists its values separated by
	/// ':' (GetAsMetaArray, GetAsStructData).
	/// </summary>
	public class CSVParser
	{
		public const char ENTRY_SEPARATOR = ';';
		public const char VALUE_SEPARATOR = ':';

		public string[] header;
		public List<string[]> data = new List<string[]>();

		/// <summary>
		/// Blank lines are skipped. A row whose cell count differs from the header, or a quote left
		/// open at the end of the text, throws a FormatException naming the line.
		/// </summary>
		public static CSVParser Parse(string text)
		{
			CSVParser result = new CSVParser();
			if (string.IsNullOrEmpty(text))
			{
				return result;
			}
			int pos = 0;
			int line = 1;
			if (text[0] == '\uFEFF')
			{
				pos = 1;
			}
			while (pos < text.Length)
			{
				int rowLine = line;
				List<string> cells = ReadRow(text, ref pos, ref line);
				if (cells.Count == 1 && cells[0].Length == 0)
				{
					continue;
				}
				if (result.header == null)
				{
					result.header = cells.ToArray();
					continue;
				}
				if (cells.Count != result.header.Length)
				{
					throw new FormatException(string.Format("CSV line {0}: {1} cells, the header has {2}", rowLine, cells.Count, result.header.Length));
				}
				result.data.Add(cells.ToArray());
			}
			return result;
		}

		private static List<string> ReadRow(string text, ref int pos, ref int line)
		{
			List<string> cells = new List<string>();
			StringBuilder cell = new StringBuilder();
			int startLine = line;
			bool quoted = false;
			while (pos < text.Length)
			{
				char c = text[pos++];
				if (quoted)
				{
					if (c == '"')
					{
						if (pos < text.Length && text[pos] == '"')
						{
							cell.Append('"');
							pos++;
						}
						else
						{
							quoted = false;
						}
					}
					else
					{
						if (c == '\n')
						{
							line++;
						}
						cell.Append(c);
					}
				}
				else if (c == '"' && cell.Length == 0)
				{
					quoted = true;
				}
				else if (c == ',')
				{
					cells.Add(cell.ToString());
					cell.Length = 0;
				}
				else if (c == '\n')
				{
					line++;
					break;
				}
				else if (c != '\r')
				{
					cell.Append(c);
				}
			}
			if (quoted)
			{
				throw new FormatException(string.Format("CSV line {0}: a quoted cell is not closed", startLine));
			}
			cells.Add(cell.ToString());
			return cells;
		}

		public static string GetAsString(string cell)
		{
			return cell ?? string.Empty;
		}

		/// <summary>
		/// An empty cell reads as 0; any other text that is not a whole number throws.
		/// </summary>
		public static int GetAsInt(string cell)
		{
			if (string.IsNullOrWhiteSpace(cell))
			{
				return 0;
			}
			return int.Parse(cell.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture);
		}

		public static float GetAsFloat(string cell)
		{
			if (string.IsNullOrWhiteSpace(cell))
			{
				return 0f;
			}
			return float.Parse(cell.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// "1" and "true" (any case) read as true; an empty cell, "0" and "false" as false.
		/// </summary>
		public static bool GetAsBool(string cell)
		{
			if (string.IsNullOrWhiteSpace(cell))
			{
				return false;
			}
			string v = cell.Trim();
			if (v == "1" || string.Equals(v, "true", StringComparison.OrdinalIgnoreCase))
			{
				return true;
			}
			if (v == "0" || string.Equals(v, "false", StringComparison.OrdinalIgnoreCase))
			{
				return false;
			}
			throw new FormatException("not a bool: " + cell);
		}

		/// <summary>
		/// The entries of a composed cell; an empty cell has none.
		/// </summary>
		public static string[] GetAsStructArray(string cell)
		{
			List<string> entries = new List<string>(Split(cell, ENTRY_SEPARATOR));
			entries.RemoveAll(string.IsNullOrEmpty);
			return entries.ToArray();
		}

		/// <summary>
		/// The values of one entry, in column order.
		/// </summary>
		public static string[] GetAsMetaArray(string entry)
		{
			return Split(entry, VALUE_SEPARATOR);
		}

		/// <summary>
		/// The values of a single-struct cell, in column order.
		/// </summary>
		public static string[] GetAsStructData(string cell)
		{
			return Split(cell, VALUE_SEPARATOR);
		}

		private static string[] Split(string text, char separator)
		{
			if (string.IsNullOrWhiteSpace(text))
			{
				return new string[0];
			}
			string[] parts = text.Split(separator);
			for (int i = 0; i < parts.Length; i++)
			{
				parts[i] = parts[i].Trim();
			}
			return parts;
		}
	}
}
