// Stand-in for Telerik.Reporting (not served by our NuGet): a plain stand-in (no rendering) that
// holds what the report designer code sets, with only the members this program calls.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Telerik.Reporting.Drawing;

namespace Telerik.Reporting
{
    public abstract class ReportItemBase
    {
        public string Name { get; set; }
        public string StyleName { get; set; }
        public Style Style { get; } = new Style();
        /// <summary>
        /// A plain list: adding an item sets no parent, whereas Telerik's item collection makes the
        /// owner the item's Parent.
        /// </summary>
        public List<ReportItemBase> Items { get; } = new List<ReportItemBase>();
    }

    public abstract class ReportItem : ReportItemBase
    {
        public PointU Location { get; set; }
        public SizeU Size { get; set; }
        public List<Binding> Bindings { get; } = new List<Binding>();
    }

    public abstract class ReportSectionBase : ReportItemBase
    {
        public Unit Height { get; set; }
    }

    public class PageHeaderSection : ReportSectionBase { }
    public class DetailSection : ReportSectionBase { }
    public class PageFooterSection : ReportSectionBase { }

    public abstract class TextItemBase : ReportItem
    {
        public string Value { get; set; }
        public string Format { get; set; }
        public bool CanShrink { get; set; }
    }

    public class TextBox : TextItemBase { }
    public class HtmlTextBox : TextItemBase { }

    public abstract class DataItem : ReportItem
    {
        public object DataSource { get; set; }
    }

    public class Table : DataItem
    {
        public TableBody Body { get; } = new TableBody();
        public List<TableGroup> ColumnGroups { get; } = new List<TableGroup>();
        public List<TableGroup> RowGroups { get; } = new List<TableGroup>();
    }

    public class TableBody
    {
        public List<TableBodyColumn> Columns { get; } = new List<TableBodyColumn>();
        public List<TableBodyRow> Rows { get; } = new List<TableBodyRow>();
        private readonly Dictionary<(int, int), ReportItemBase> cells = new Dictionary<(int, int), ReportItemBase>();

        /// <summary>
        /// Cells are stored by index and cannot be read back, while Telerik's TableBody exposes
        /// them through an indexer.
        /// </summary>
        public void SetCellContent(int rowIndex, int columnIndex, ReportItemBase item)
        {
            cells[(rowIndex, columnIndex)] = item;
        }
    }

    public class TableBodyColumn
    {
        public TableBodyColumn(Unit width) { Width = width; }
        public Unit Width { get; set; }
    }

    public class TableBodyRow
    {
        public TableBodyRow(Unit height) { Height = height; }
        public Unit Height { get; set; }
    }

    public abstract class GroupBase
    {
        public string Name { get; set; }
        public List<Grouping> Groupings { get; } = new List<Grouping>();
    }

    public class TableGroup : GroupBase
    {
        public ReportItemBase ReportItem { get; set; }
        public List<TableGroup> ChildGroups { get; } = new List<TableGroup>();
    }

    public class GraphGroup : GroupBase
    {
        public List<Sorting> Sortings { get; } = new List<Sorting>();
    }

    public class Grouping
    {
        public Grouping(string expression) { Expression = expression; }
        public string Expression { get; set; }
    }

    public enum SortDirection { Asc, Desc }

    public class Sorting
    {
        public Sorting(string expression, SortDirection direction)
        {
            Expression = expression;
            Direction = direction;
        }
        public string Expression { get; set; }
        public SortDirection Direction { get; set; }
    }

    /// <summary>Sets the property at PropertyPath from the expression when the item is bound.</summary>
    public class Binding
    {
        /// <summary>
        /// Path and expression are only stored; nothing evaluates them, unlike Telerik, which
        /// applies each binding when it processes the item.
        /// </summary>
        public Binding(string propertyPath, string expression)
        {
            PropertyPath = propertyPath;
            Expression = expression;
        }
        public string PropertyPath { get; set; }
        public string Expression { get; set; }
    }

    /// <summary>
    /// Only holds the settings; Telerik calls the DataMember method with these parameters to get
    /// the rows, which never happens here.
    /// </summary>
    public class ObjectDataSource
    {
        public string Name { get; set; }
        /// <summary>The type (or instance) whose DataMember method supplies the rows.</summary>
        public object DataSource { get; set; }
        public string DataMember { get; set; }
        public List<ObjectDataSourceParameter> Parameters { get; } = new List<ObjectDataSourceParameter>();
    }

    public class ObjectDataSourceParameter
    {
        public ObjectDataSourceParameter(string name, Type type, object value)
        {
            Name = name;
            Type = type;
            Value = value;
        }
        public string Name { get; set; }
        public Type Type { get; set; }
        public object Value { get; set; }
    }

    public enum ReportParameterType { Boolean, DateTime, Integer, Float, String }

    public class ReportParameter
    {
        public string Name { get; set; }
        public string Text { get; set; }
        public ReportParameterType Type { get; set; }
        public object Value { get; set; }
    }

    public class ReportParameterCollection : List<ReportParameter>
    {
        /// <summary>The parameter with that name; throws when there is none.</summary>
        public ReportParameter this[string name]
        {
            get
            {
                ReportParameter parameter = Find(p => p.Name == name);
                if (parameter == null) throw new ArgumentException("No report parameter named " + name, nameof(name));
                return parameter;
            }
        }
    }

    public class PageSettings
    {
        public MarginsU Margins { get; set; }
        public System.Drawing.Printing.PaperKind PaperKind { get; set; }
    }

    public class Report : ReportItemBase, ISupportInitialize
    {
        public object DataSource { get; set; }
        public Unit Width { get; set; }
        public PageSettings PageSettings { get; } = new PageSettings();
        public ReportParameterCollection ReportParameters { get; } = new ReportParameterCollection();
        public List<StyleRule> StyleSheet { get; } = new List<StyleRule>();

        public void BeginInit() { }
        public void EndInit() { }
    }

    public abstract class ReportSource { }

    public class InstanceReportSource : ReportSource
    {
        public Report ReportDocument { get; set; }
    }

    // Graph (chart) items.
    public enum GraphItemPosition { TopCenter, BottomCenter, LeftCenter, RightCenter }

    public class GraphTitle
    {
        public string Text { get; set; }
        public GraphItemPosition Position { get; set; }
        public Style Style { get; } = new Style();
    }

    public class GraphLegend
    {
        public Style Style { get; } = new Style();
    }

    public class GraphLegendItem
    {
        public Style Style { get; } = new Style();
    }

    public abstract class Scale { }

    public class NumericalScale : Scale
    {
        public double? Minimum { get; set; }
        public double? Maximum { get; set; }
        public double? MajorStep { get; set; }
        public bool Reversed { get; set; }
    }

    public class GraphAxis
    {
        public string Name { get; set; }
        public string Title { get; set; }
        public Scale Scale { get; set; }
        public Style MajorGridLineStyle { get; } = new Style();
        public Style MinorGridLineStyle { get; } = new Style();
    }

    public abstract class GraphCoordinateSystem
    {
        public string Name { get; set; }
    }

    public class CartesianCoordinateSystem : GraphCoordinateSystem
    {
        public GraphAxis XAxis { get; set; }
        public GraphAxis YAxis { get; set; }
    }

    public abstract class GraphSeriesBase
    {
        public string Name { get; set; }
        public GraphGroup CategoryGroup { get; set; }
        public GraphGroup SeriesGroup { get; set; }
        public GraphCoordinateSystem CoordinateSystem { get; set; }
        public Style DataPointStyle { get; } = new Style();
        public Style DataPointLabelStyle { get; } = new Style();
        public GraphLegendItem LegendItem { get; } = new GraphLegendItem();
    }

    public class LineSeries : GraphSeriesBase
    {
        public enum LineTypes { Straight, Smooth, Stepped }

        /// <summary>Expressions for the point coordinates and (optionally) the marker size.</summary>
        public string X { get; set; }
        public string Y { get; set; }
        public string Size { get; set; }
        public LineTypes LineType { get; set; }
        public Style LineStyle { get; } = new Style();
        public Unit MarkerSize { get; set; }
        public Unit MarkerMinSize { get; set; }
        public Unit MarkerMaxSize { get; set; }
    }

    public class Graph : DataItem
    {
        public List<GraphGroup> CategoryGroups { get; } = new List<GraphGroup>();
        public List<GraphGroup> SeriesGroups { get; } = new List<GraphGroup>();
        public List<GraphCoordinateSystem> CoordinateSystems { get; } = new List<GraphCoordinateSystem>();
        public List<GraphSeriesBase> Series { get; } = new List<GraphSeriesBase>();
        public List<GraphTitle> Titles { get; } = new List<GraphTitle>();
        public GraphLegend Legend { get; } = new GraphLegend();
        public Style PlotAreaStyle { get; } = new Style();
    }
}
