/*
 * Holds one count's results in a DataSet of three tables: a typed page table, a typed document
 * table, and a third DataTable that gets no name or columns here. Each typed table defines its
 * columns in its constructor, takes its name from StringLookup.fu, and overrides GetRowType and
 * NewRowFromBuilder so that rows come out as PCDataRow or DocumentInfoRow, whose properties read
 * and write the columns by name.
 */
using System;
using System.Data;
using System.Linq;

namespace Eldevo_Page_Counter
{
	/// <summary>
	/// The data that one count gathers: a row per page and a row per document. Both tables are named
	/// through StringLookup with the ids that the exports look them up by.
	/// </summary>
	public sealed class CounterDataSet : DataSet
	{
		private readonly PcDataTable pcData = new PcDataTable();

		private readonly DocumentInfoTable documentInfo = new DocumentInfoTable();

		/// <summary>
		/// Gets neither a name nor columns in this class; errorDoc exposes it as a plain DataTable.
		/// </summary>
		private readonly DataTable errorDocTable = new DataTable();

		public CounterDataSet()
		{
			// Tables keep the order of Add, so pages, documents and this third table sit at
			// indexes 0, 1 and 2; Add throws if two tables share a name, so the two StringLookup
			// names must differ.
			Tables.Add(pcData);
			Tables.Add(documentInfo);
			Tables.Add(errorDocTable);
		}

		/// <summary>
		/// pCData and PCData() give the same table instance.
		/// </summary>
		public PcDataTable pCData { get { return pcData; } }

		public DataTable errorDoc { get { return errorDocTable; } }

		public PcDataTable PCData()
		{
			return pcData;
		}

		public DocumentInfoTable DocumentInfo()
		{
			return documentInfo;
		}

		/// <summary>
		/// Sizes are in inches in Page_Height and Page_Width, and in millimetres in Page_HeightM and
		/// Page_WidthM. A new row is a good image until isBadImage is set.
		/// </summary>
		public sealed class PcDataTable : TypedTableBase<PCDataRow>
		{
			public PcDataTable()
			{
				TableName = StringLookup.fu(267078964);
				Columns.Add("Document", typeof(string));
				Columns.Add("Page_Number", typeof(int));
				Columns.Add("Page_Height", typeof(double));
				Columns.Add("Page_Width", typeof(double));
				Columns.Add("Color_Scheme", typeof(int));
				Columns.Add("Comments", typeof(string));
				// Only isBadImage gets a default; every other column starts as DBNull in a new
				// row, and the PCDataRow getters throw InvalidCastException on DBNull, so set a
				// column or test it with its Is...Null method before reading it.
				Columns.Add("isBadImage", typeof(bool)).DefaultValue = false;
				Columns.Add("Page_HeightM", typeof(double));
				Columns.Add("Page_WidthM", typeof(double));
				Columns.Add("DPI", typeof(string));
				Columns.Add("size_MM", typeof(int));
				Columns.Add("size_US", typeof(int));
			}

			public int Count { get { return Rows.Count; } }

			public PCDataRow NewPCDataRow()
			{
				// The row is detached: it counts toward Count only after Rows.Add.
				return (PCDataRow)NewRow();
			}

			/// <summary>
			/// Together with NewRowFromBuilder this makes NewRow create PCDataRow objects, which is
			/// what lets NewPCDataRow cast without failing.
			/// </summary>
			protected override Type GetRowType()
			{
				return typeof(PCDataRow);
			}

			protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
			{
				return new PCDataRow(builder);
			}
		}

		public sealed class PCDataRow : DataRow
		{
			internal PCDataRow(DataRowBuilder builder) : base(builder)
			{
			}

			/// <summary>
			/// Each getter casts the stored object directly; Is...Null checks exist for eight
			/// columns, but none for Document, isBadImage, size_MM or size_US.
			/// </summary>
			public string Document { get { return (string)this["Document"]; } set { this["Document"] = value; } }
			public int Page_Number { get { return (int)this["Page_Number"]; } set { this["Page_Number"] = value; } }
			public double Page_Height { get { return (double)this["Page_Height"]; } set { this["Page_Height"] = value; } }
			public double Page_Width { get { return (double)this["Page_Width"]; } set { this["Page_Width"] = value; } }
			public int Color_Scheme { get { return (int)this["Color_Scheme"]; } set { this["Color_Scheme"] = value; } }
			public string Comments { get { return (string)this["Comments"]; } set { this["Comments"] = value; } }
			public bool isBadImage { get { return (bool)this["isBadImage"]; } set { this["isBadImage"] = value; } }
			public double Page_HeightM { get { return (double)this["Page_HeightM"]; } set { this["Page_HeightM"] = value; } }
			public double Page_WidthM { get { return (double)this["Page_WidthM"]; } set { this["Page_WidthM"] = value; } }
			public string DPI { get { return (string)this["DPI"]; } set { this["DPI"] = value; } }
			public int size_MM { get { return (int)this["size_MM"]; } set { this["size_MM"] = value; } }
			public int size_US { get { return (int)this["size_US"]; } set { this["size_US"] = value; } }

			public bool IsPage_NumberNull() { return IsNull("Page_Number"); }
			public bool IsPage_HeightNull() { return IsNull("Page_Height"); }
			public bool IsPage_WidthNull() { return IsNull("Page_Width"); }
			public bool IsColor_SchemeNull() { return IsNull("Color_Scheme"); }
			public bool IsPage_HeightMNull() { return IsNull("Page_HeightM"); }
			public bool IsPage_WidthMNull() { return IsNull("Page_WidthM"); }
			public bool IsDPINull() { return IsNull("DPI"); }
			public bool IsCommentsNull() { return IsNull("Comments"); }

			/// <summary>
			/// Only these three columns can be set back to null through the row.
			/// </summary>
			public void SetPage_NumberNull() { this["Page_Number"] = DBNull.Value; }
			public void SetPage_HeightNull() { this["Page_Height"] = DBNull.Value; }
			public void SetPage_WidthNull() { this["Page_Width"] = DBNull.Value; }
		}

		/// <summary>
		/// Every column holds text, the page count too.
		/// </summary>
		public sealed class DocumentInfoTable : TypedTableBase<DocumentInfoRow>
		{
			public DocumentInfoTable()
			{
				TableName = StringLookup.fu(267078348);
				Columns.Add("Document", typeof(string));
				// The page count is stored as text and only turned into a number by TotalPages.
				Columns.Add("NumberOfPages", typeof(string));
				Columns.Add("DPI", typeof(string));
				Columns.Add("Height", typeof(string));
				Columns.Add("Width", typeof(string));
			}

			public DocumentInfoRow NewDocumentInfoRow()
			{
				return (DocumentInfoRow)NewRow();
			}

			/// <summary>
			/// The pages of all documents together.
			/// </summary>
			public int TotalPages()
			{
				// Parses each row's text and adds it up: rows "3" and "12" give 15, an empty table
				// gives 0; a DBNull value throws InvalidCastException, non-numeric text
				// FormatException, and a sum past int.MaxValue OverflowException.
				return this.Sum(row => int.Parse(row.NumberOfPages));
			}

			protected override Type GetRowType()
			{
				return typeof(DocumentInfoRow);
			}

			protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
			{
				return new DocumentInfoRow(builder);
			}
		}

		public sealed class DocumentInfoRow : DataRow
		{
			internal DocumentInfoRow(DataRowBuilder builder) : base(builder)
			{
			}

			public string Document { get { return (string)this["Document"]; } set { this["Document"] = value; } }
			public string NumberOfPages { get { return (string)this["NumberOfPages"]; } set { this["NumberOfPages"] = value; } }
			public string DPI { get { return (string)this["DPI"]; } set { this["DPI"] = value; } }
			public string Height { get { return (string)this["Height"]; } set { this["Height"] = value; } }
			public string Width { get { return (string)this["Width"]; } set { this["Width"] = value; } }
		}
	}
}
