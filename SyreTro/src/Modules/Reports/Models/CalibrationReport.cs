/*
 * Lays out a printable calibration record with Telerik Reporting. The constructor calls
 * InitializeComponent, which builds every section, table, text box and the graph and binds them to
 * data. objectDataSource1 calls GetData on CalibrationReportObjectDataSource, passing
 * calibrationId from the CalibrationId report parameter. The report and all seven tables read from
 * it. objectDataSource3 calls GetCalibrationDatas with the same parameter to supply the flow
 * graph. The leak-check, calibration and chart areas each pair a data item with a "No … Data" text
 * box, shown or hidden by opposite tests on a duration field being greater than zero.
 */
using System;


namespace SyreTro.Modules.Reports.Models
{

    public class CalibrationReport : Telerik.Reporting.Report
    {
        /// <summary>
        /// Holds every table, the graph and the placeholder text boxes, placed at fixed inch
        /// offsets in a 9.4-inch-high section.
        /// </summary>
        private Telerik.Reporting.DetailSection detailSection1;
        private Telerik.Reporting.TextBox textBox1;
        private Telerik.Reporting.PageHeaderSection pageHeaderSection1;
        private Telerik.Reporting.TextBox textBox2;
        private Telerik.Reporting.PageFooterSection pageFooterSection1;
        /// <summary>
        /// Shared by the report itself and by every table, so changing its DataMember or parameter
        /// changes what all of them show.
        /// </summary>
        private Telerik.Reporting.ObjectDataSource objectDataSource1;
        /// <summary>
        /// Header block with five label/value rows: serial number, report date, start and stop
        /// time, and duration. The rows sit under one detail group with a null grouping, so the
        /// rows repeat once for each record the source returns.
        /// </summary>
        private Telerik.Reporting.Table table1;
        private Telerik.Reporting.TextBox textBox4;
        private Telerik.Reporting.TextBox textBox6;
        private Telerik.Reporting.TextBox textBox9;
        private Telerik.Reporting.TextBox textBox10;
        private Telerik.Reporting.TextBox textBox15;
        private Telerik.Reporting.TextBox textBox16;
        private Telerik.Reporting.TextBox textBox18;
        private Telerik.Reporting.TextBox textBox19;
        private Telerik.Reporting.TextBox textBox21;
        private Telerik.Reporting.TextBox textBox22;
        /// <summary>
        /// Method parameters: canister size, vacuum, time to fill and flow rate, each printed with
        /// a unit suffix.
        /// </summary>
        private Telerik.Reporting.Table table2;
        private Telerik.Reporting.TextBox textBox24;
        private Telerik.Reporting.TextBox textBox26;
        private Telerik.Reporting.TextBox textBox5;
        private Telerik.Reporting.TextBox textBox29;
        private Telerik.Reporting.TextBox textBox31;
        private Telerik.Reporting.TextBox textBox33;
        private Telerik.Reporting.TextBox textBox34;
        private Telerik.Reporting.TextBox textBox36;
        private Telerik.Reporting.TextBox textBox37;
        /// <summary>
        /// Calibration parameters: atmosphere, elevation, ballast and MQT status.
        /// </summary>
        private Telerik.Reporting.Table table3;
        private Telerik.Reporting.TextBox textBox25;
        private Telerik.Reporting.TextBox textBox30;
        private Telerik.Reporting.TextBox textBox27;
        private Telerik.Reporting.TextBox textBox39;
        private Telerik.Reporting.TextBox textBox7;
        /// <summary>
        /// Sampling parameters: atmosphere, elevation and temperature.
        /// </summary>
        private Telerik.Reporting.Table table4;
        private Telerik.Reporting.TextBox textBox11;
        private Telerik.Reporting.TextBox textBox14;
        private Telerik.Reporting.TextBox textBox23;
        private Telerik.Reporting.TextBox textBox8;
        private Telerik.Reporting.TextBox textBox32;
        private Telerik.Reporting.TextBox textBox17;
        private Telerik.Reporting.TextBox textBox20;
        private Telerik.Reporting.TextBox textBox12;
        /// <summary>
        /// Leak-check table, visible only when LeakCheckDuration &gt; 0. Otherwise textBox3 shows
        /// at the same 3.2-inch offset in its place.
        /// </summary>
        private Telerik.Reporting.Table table5;
        private Telerik.Reporting.TextBox textBox28;
        private Telerik.Reporting.TextBox textBox45;
        private Telerik.Reporting.TextBox textBox49;
        private Telerik.Reporting.TextBox textBox52;
        private Telerik.Reporting.TextBox textBox35;
        private Telerik.Reporting.TextBox textBox40;
        private Telerik.Reporting.TextBox textBox44;
        private Telerik.Reporting.TextBox textBox47;
        private Telerik.Reporting.TextBox textBox48;
        private Telerik.Reporting.TextBox textBox13;
        private Telerik.Reporting.TextBox textBox41;
        private Telerik.Reporting.TextBox textBox51;
        private Telerik.Reporting.TextBox textBox46;
        /// <summary>
        /// Calibration table, bound visible when CalibrationDuration &gt; 0. Otherwise textBox69 at
        /// the same 4.1-inch offset takes its place.
        /// </summary>
        private Telerik.Reporting.Table table6;
        private Telerik.Reporting.TextBox textBox50;
        private Telerik.Reporting.TextBox textBox53;
        private Telerik.Reporting.TextBox textBox54;
        private Telerik.Reporting.TextBox textBox57;
        private Telerik.Reporting.TextBox textBox58;
        private Telerik.Reporting.TextBox textBox59;
        private Telerik.Reporting.TextBox textBox81;
        private Telerik.Reporting.TextBox textBox82;
        private Telerik.Reporting.TextBox textBox62;
        private Telerik.Reporting.TextBox textBox63;
        private Telerik.Reporting.TextBox textBox64;
        private Telerik.Reporting.TextBox textBox80;
        /// <summary>
        /// Verification table with times, duration, average flow and drop-off details. It has no
        /// visibility binding.
        /// </summary>
        private Telerik.Reporting.Table table7;
        private Telerik.Reporting.TextBox textBox66;
        private Telerik.Reporting.TextBox textBox67;
        private Telerik.Reporting.TextBox textBox68;
        private Telerik.Reporting.TextBox textBox70;
        private Telerik.Reporting.TextBox textBox71;
        private Telerik.Reporting.TextBox textBox72;
        private Telerik.Reporting.TextBox textBox73;
        private Telerik.Reporting.TextBox textBox74;
        private Telerik.Reporting.TextBox textBox76;
        private Telerik.Reporting.TextBox textBox77;
        private Telerik.Reporting.TextBox textBox78;
        private Telerik.Reporting.TextBox textBox83;
        private Telerik.Reporting.TextBox textBox95;
        private Telerik.Reporting.TextBox textBox56;
        private Telerik.Reporting.TextBox textBox92;
        private Telerik.Reporting.TextBox textBox60;
        private Telerik.Reporting.TextBox textBox98;
        private Telerik.Reporting.TextBox textBox101;
        private Telerik.Reporting.TextBox textBox102;
        private Telerik.Reporting.TextBox textBox61;
        private Telerik.Reporting.TextBox textBox84;
        private Telerik.Reporting.TextBox textBox65;
        private Telerik.Reporting.TextBox textBox103;
        private Telerik.Reporting.TextBox textBox55;
        private Telerik.Reporting.TextBox textBox85;
        private Telerik.Reporting.TextBox textBox75;
        private Telerik.Reporting.TextBox textBox38;
        private Telerik.Reporting.TextBox textBox3;
        private Telerik.Reporting.TextBox textBox69;
        /// <summary>
        /// Groups series by CalibrationId in ascending order and categories by InHgVacuum, so each
        /// calibration id gives one line of FlowRate against vacuum. The X scale runs from 0 to 30
        /// reversed, with ticks every 7 (0, 7, 14, 21, 28). The graph is visible only when
        /// VerificationDuration &gt; 0.
        /// </summary>
        private Telerik.Reporting.Graph graph1;
        private Telerik.Reporting.CartesianCoordinateSystem cartesianCoordinateSystem1;
        private Telerik.Reporting.GraphAxis graphAxis3;
        private Telerik.Reporting.GraphAxis graphAxis1;
        /// <summary>
        /// Uses the same parameter expression as objectDataSource1, so the graph and the tables
        /// describe the same calibration.
        /// </summary>
        private Telerik.Reporting.ObjectDataSource objectDataSource3;
        /// <summary>
        /// Smooth line drawn without point markers, labels or legend entry.
        /// </summary>
        private Telerik.Reporting.LineSeries lineSeries1;
        /// <summary>
        /// "No Chart Data" placeholder, shown when VerificationDuration is not greater than zero.
        /// </summary>
        private Telerik.Reporting.TextBox textBox86;
        private Telerik.Reporting.TextBox textBox93;
        private Telerik.Reporting.TextBox textBox42;
        private Telerik.Reporting.TextBox textBox87;
        private Telerik.Reporting.TextBox textBox88;
        private Telerik.Reporting.TextBox textBox89;

        /// <summary>
        /// Every report item is created in InitializeComponent, so fields are null until it has
        /// run.
        /// </summary>
        public CalibrationReport()
        {
            //
            // Required for telerik Reporting designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Duration boxes split seconds with Floor(x / 60) and x Mod 60. Minutes are floored,
        /// so 100 seconds prints as "1 min 40 sec". Unit suffixes are appended as
        /// text, so the value formats are not applied to those cells.
        /// </summary>
        private void InitializeComponent()
        {
            Telerik.Reporting.TableGroup tableGroup1 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup2 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup3 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup4 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup5 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup6 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup7 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup8 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup9 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup10 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup11 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup12 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup13 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup14 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup15 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup16 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup17 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup18 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup19 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup20 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup21 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup22 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup23 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup24 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup25 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup26 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup27 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup28 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup29 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup30 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup31 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup32 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup33 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup34 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup35 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup36 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup37 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup38 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup39 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup40 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup41 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup42 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup43 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup44 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup45 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup46 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup47 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup48 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup49 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup50 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup51 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup52 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup53 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup54 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup55 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup56 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup57 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup58 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup59 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.GraphGroup graphGroup1 = new Telerik.Reporting.GraphGroup();
            Telerik.Reporting.GraphGroup graphGroup2 = new Telerik.Reporting.GraphGroup();
            Telerik.Reporting.GraphTitle graphTitle1 = new Telerik.Reporting.GraphTitle();
            Telerik.Reporting.NumericalScale numericalScale1 = new Telerik.Reporting.NumericalScale();
            Telerik.Reporting.NumericalScale numericalScale2 = new Telerik.Reporting.NumericalScale();
            Telerik.Reporting.GraphGroup graphGroup3 = new Telerik.Reporting.GraphGroup();
            Telerik.Reporting.GraphGroup graphGroup4 = new Telerik.Reporting.GraphGroup();
            Telerik.Reporting.TableGroup tableGroup60 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup61 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup62 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup63 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup64 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup65 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup66 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup67 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup68 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup69 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup70 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup71 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.ReportParameter reportParameter1 = new Telerik.Reporting.ReportParameter();
            Telerik.Reporting.ReportParameter reportParameter2 = new Telerik.Reporting.ReportParameter();
            Telerik.Reporting.Drawing.StyleRule styleRule1 = new Telerik.Reporting.Drawing.StyleRule();
            textBox5 = new Telerik.Reporting.TextBox();
            textBox8 = new Telerik.Reporting.TextBox();
            textBox13 = new Telerik.Reporting.TextBox();
            textBox41 = new Telerik.Reporting.TextBox();
            textBox51 = new Telerik.Reporting.TextBox();
            textBox46 = new Telerik.Reporting.TextBox();
            textBox62 = new Telerik.Reporting.TextBox();
            textBox63 = new Telerik.Reporting.TextBox();
            textBox64 = new Telerik.Reporting.TextBox();
            textBox80 = new Telerik.Reporting.TextBox();
            textBox55 = new Telerik.Reporting.TextBox();
            textBox83 = new Telerik.Reporting.TextBox();
            textBox76 = new Telerik.Reporting.TextBox();
            textBox77 = new Telerik.Reporting.TextBox();
            textBox78 = new Telerik.Reporting.TextBox();
            textBox7 = new Telerik.Reporting.TextBox();
            detailSection1 = new Telerik.Reporting.DetailSection();
            table1 = new Telerik.Reporting.Table();
            textBox4 = new Telerik.Reporting.TextBox();
            textBox6 = new Telerik.Reporting.TextBox();
            textBox9 = new Telerik.Reporting.TextBox();
            textBox10 = new Telerik.Reporting.TextBox();
            textBox15 = new Telerik.Reporting.TextBox();
            textBox16 = new Telerik.Reporting.TextBox();
            textBox18 = new Telerik.Reporting.TextBox();
            textBox19 = new Telerik.Reporting.TextBox();
            textBox21 = new Telerik.Reporting.TextBox();
            textBox22 = new Telerik.Reporting.TextBox();
            objectDataSource1 = new Telerik.Reporting.ObjectDataSource();
            table2 = new Telerik.Reporting.Table();
            textBox24 = new Telerik.Reporting.TextBox();
            textBox26 = new Telerik.Reporting.TextBox();
            textBox29 = new Telerik.Reporting.TextBox();
            textBox31 = new Telerik.Reporting.TextBox();
            textBox33 = new Telerik.Reporting.TextBox();
            textBox34 = new Telerik.Reporting.TextBox();
            textBox36 = new Telerik.Reporting.TextBox();
            textBox37 = new Telerik.Reporting.TextBox();
            table4 = new Telerik.Reporting.Table();
            textBox11 = new Telerik.Reporting.TextBox();
            textBox14 = new Telerik.Reporting.TextBox();
            textBox23 = new Telerik.Reporting.TextBox();
            textBox32 = new Telerik.Reporting.TextBox();
            textBox17 = new Telerik.Reporting.TextBox();
            textBox20 = new Telerik.Reporting.TextBox();
            textBox12 = new Telerik.Reporting.TextBox();
            table5 = new Telerik.Reporting.Table();
            textBox28 = new Telerik.Reporting.TextBox();
            textBox38 = new Telerik.Reporting.TextBox();
            textBox45 = new Telerik.Reporting.TextBox();
            textBox49 = new Telerik.Reporting.TextBox();
            textBox52 = new Telerik.Reporting.TextBox();
            textBox35 = new Telerik.Reporting.TextBox();
            textBox40 = new Telerik.Reporting.TextBox();
            textBox44 = new Telerik.Reporting.TextBox();
            textBox47 = new Telerik.Reporting.TextBox();
            textBox48 = new Telerik.Reporting.TextBox();
            table6 = new Telerik.Reporting.Table();
            textBox50 = new Telerik.Reporting.TextBox();
            textBox53 = new Telerik.Reporting.TextBox();
            textBox54 = new Telerik.Reporting.TextBox();
            textBox57 = new Telerik.Reporting.TextBox();
            textBox58 = new Telerik.Reporting.TextBox();
            textBox59 = new Telerik.Reporting.TextBox();
            textBox81 = new Telerik.Reporting.TextBox();
            textBox82 = new Telerik.Reporting.TextBox();
            textBox95 = new Telerik.Reporting.TextBox();
            textBox56 = new Telerik.Reporting.TextBox();
            textBox61 = new Telerik.Reporting.TextBox();
            textBox84 = new Telerik.Reporting.TextBox();
            textBox65 = new Telerik.Reporting.TextBox();
            textBox103 = new Telerik.Reporting.TextBox();
            table3 = new Telerik.Reporting.Table();
            textBox25 = new Telerik.Reporting.TextBox();
            textBox30 = new Telerik.Reporting.TextBox();
            textBox27 = new Telerik.Reporting.TextBox();
            textBox39 = new Telerik.Reporting.TextBox();
            textBox60 = new Telerik.Reporting.TextBox();
            textBox98 = new Telerik.Reporting.TextBox();
            textBox101 = new Telerik.Reporting.TextBox();
            textBox102 = new Telerik.Reporting.TextBox();
            textBox3 = new Telerik.Reporting.TextBox();
            textBox69 = new Telerik.Reporting.TextBox();
            graph1 = new Telerik.Reporting.Graph();
            cartesianCoordinateSystem1 = new Telerik.Reporting.CartesianCoordinateSystem();
            graphAxis3 = new Telerik.Reporting.GraphAxis();
            graphAxis1 = new Telerik.Reporting.GraphAxis();
            objectDataSource3 = new Telerik.Reporting.ObjectDataSource();
            lineSeries1 = new Telerik.Reporting.LineSeries();
            textBox86 = new Telerik.Reporting.TextBox();
            table7 = new Telerik.Reporting.Table();
            textBox66 = new Telerik.Reporting.TextBox();
            textBox67 = new Telerik.Reporting.TextBox();
            textBox68 = new Telerik.Reporting.TextBox();
            textBox70 = new Telerik.Reporting.TextBox();
            textBox71 = new Telerik.Reporting.TextBox();
            textBox72 = new Telerik.Reporting.TextBox();
            textBox73 = new Telerik.Reporting.TextBox();
            textBox74 = new Telerik.Reporting.TextBox();
            textBox92 = new Telerik.Reporting.TextBox();
            textBox93 = new Telerik.Reporting.TextBox();
            textBox42 = new Telerik.Reporting.TextBox();
            textBox85 = new Telerik.Reporting.TextBox();
            textBox75 = new Telerik.Reporting.TextBox();
            textBox87 = new Telerik.Reporting.TextBox();
            textBox88 = new Telerik.Reporting.TextBox();
            textBox89 = new Telerik.Reporting.TextBox();
            textBox1 = new Telerik.Reporting.TextBox();
            pageHeaderSection1 = new Telerik.Reporting.PageHeaderSection();
            textBox2 = new Telerik.Reporting.TextBox();
            pageFooterSection1 = new Telerik.Reporting.PageFooterSection();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            //
            // textBox5
            //
            textBox5.Name = "textBox5";
            textBox5.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(2.265706777572632D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            textBox5.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Dashed;
            textBox5.Style.Font.Bold = true;
            textBox5.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(12D);
            textBox5.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            textBox5.Value = "Method Parameters";
            //
            // textBox8
            //
            textBox8.Name = "textBox8";
            textBox8.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.9000003337860107D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            textBox8.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Dashed;
            textBox8.Style.Font.Bold = true;
            textBox8.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(12D);
            textBox8.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            textBox8.Value = "Sampling Parameters";
            //
            // textBox13
            //
            textBox13.CanShrink = false;
            textBox13.Name = "textBox13";
            textBox13.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.7200000286102295D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            textBox13.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            textBox13.Style.Font.Bold = true;
            textBox13.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(11D);
            textBox13.Value = "Leak Check";
            //
            // textBox41
            //
            textBox41.CanShrink = false;
            textBox41.Name = "textBox41";
            textBox41.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.85999995470047D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            textBox41.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            textBox41.Style.Font.Bold = true;
            textBox41.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(11D);
            textBox41.StyleName = "";
            //
            // textBox51
            //
            textBox51.CanShrink = false;
            textBox51.Name = "textBox51";
            textBox51.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.6562501788139343D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            textBox51.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            textBox51.Style.Font.Bold = true;
            textBox51.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(11D);
            textBox51.StyleName = "";
            //
            // textBox46
            //
            textBox46.CanShrink = false;
            textBox46.Name = "textBox46";
            textBox46.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.9856569766998291D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            textBox46.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            textBox46.Style.Font.Bold = true;
            textBox46.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(11D);
            textBox46.StyleName = "";
            //
            // textBox62
            //
            textBox62.Name = "textBox62";
            textBox62.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.724582314491272D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            textBox62.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            textBox62.Style.Font.Bold = true;
            textBox62.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(11D);
            textBox62.Value = "Calibration";
            //
            // textBox63
            //
            textBox63.Name = "textBox63";
            textBox63.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.8749992251396179D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            textBox63.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            textBox63.Style.Font.Bold = true;
            textBox63.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(11D);
            textBox63.StyleName = "";
            //
            // textBox64
            //
            textBox64.Name = "textBox64";
            textBox64.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.9633501172065735D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            textBox64.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            textBox64.Style.Font.Bold = true;
            textBox64.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(11D);
            textBox64.StyleName = "";
            //
            // textBox80
            //
            textBox80.Name = "textBox80";
            textBox80.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.8124990463256836D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            textBox80.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            textBox80.Style.Font.Bold = true;
            textBox80.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(11D);
            textBox80.StyleName = "";
            //
            // textBox55
            //
            textBox55.Name = "textBox55";
            textBox55.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.8437500596046448D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            textBox55.Style.Font.Bold = true;
            textBox55.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(11D);
            textBox55.StyleName = "";
            //
            // textBox83
            //
            textBox83.Name = "textBox83";
            textBox83.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.8333334922790527D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            textBox83.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            textBox83.Style.Font.Bold = true;
            textBox83.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(11D);
            textBox83.StyleName = "";
            //
            // textBox76
            //
            textBox76.Name = "textBox76";
            textBox76.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(2.133612632751465D), Telerik.Reporting.Drawing.Unit.Inch(0.2500000298023224D));
            textBox76.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Dashed;
            textBox76.Style.Font.Bold = true;
            textBox76.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(11D);
            textBox76.Value = "Verification";
            //
            // textBox77
            //
            textBox77.Name = "textBox77";
            textBox77.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.184080958366394D), Telerik.Reporting.Drawing.Unit.Inch(0.2500000298023224D));
            textBox77.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Dashed;
            textBox77.Style.Font.Bold = true;
            textBox77.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(11D);
            textBox77.StyleName = "";
            //
            // textBox78
            //
            textBox78.Name = "textBox78";
            textBox78.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.1145834922790527D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            textBox78.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Dashed;
            textBox78.Style.Font.Bold = true;
            textBox78.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(11D);
            textBox78.StyleName = "";
            //
            // textBox7
            //
            textBox7.Name = "textBox7";
            textBox7.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.9073936939239502D), Telerik.Reporting.Drawing.Unit.Inch(0.2500019073486328D));
            textBox7.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Dashed;
            textBox7.Style.Font.Bold = true;
            textBox7.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(12D);
            textBox7.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            textBox7.Value = "Calibration Parameters";
            //
            // detailSection1
            //
            detailSection1.Height = Telerik.Reporting.Drawing.Unit.Inch(9.40000057220459D);
            detailSection1.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
                table1,
                table2,
                table4,
                textBox12,
                table5,
                table6,
                table3,
                textBox3,
                textBox69,
                graph1,
                textBox86,
                table7});
            detailSection1.Name = "detailSection1";
            detailSection1.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            //
            // table1
            //
            table1.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(1.083333969116211D)));
            table1.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(2.563325881958008D)));
            table1.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Inch(0.25000008940696716D)));
            table1.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Inch(0.25000008940696716D)));
            table1.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Inch(0.25000008940696716D)));
            table1.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Inch(0.25000008940696716D)));
            table1.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Inch(0.25000008940696716D)));
            table1.Body.SetCellContent(0, 0, textBox4);
            table1.Body.SetCellContent(0, 1, textBox6);
            table1.Body.SetCellContent(1, 0, textBox9);
            table1.Body.SetCellContent(1, 1, textBox10);
            table1.Body.SetCellContent(4, 0, textBox15);
            table1.Body.SetCellContent(4, 1, textBox16);
            table1.Body.SetCellContent(3, 0, textBox18);
            table1.Body.SetCellContent(3, 1, textBox19);
            table1.Body.SetCellContent(2, 0, textBox21);
            table1.Body.SetCellContent(2, 1, textBox22);
            tableGroup1.Name = "group11";
            tableGroup2.Name = "tableGroup1";
            table1.ColumnGroups.Add(tableGroup1);
            table1.ColumnGroups.Add(tableGroup2);
            table1.DataSource = objectDataSource1;
            table1.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
                textBox4,
                textBox6,
                textBox9,
                textBox10,
                textBox21,
                textBox22,
                textBox18,
                textBox19,
                textBox15,
                textBox16});
            table1.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(3.941853719879873E-05D), Telerik.Reporting.Drawing.Unit.Inch(3.941853719879873E-05D));
            table1.Name = "table1";
            tableGroup4.Name = "group";
            tableGroup5.Name = "group1";
            tableGroup6.Name = "group5";
            tableGroup7.Name = "group4";
            tableGroup8.Name = "group3";
            tableGroup3.ChildGroups.Add(tableGroup4);
            tableGroup3.ChildGroups.Add(tableGroup5);
            tableGroup3.ChildGroups.Add(tableGroup6);
            tableGroup3.ChildGroups.Add(tableGroup7);
            tableGroup3.ChildGroups.Add(tableGroup8);
            tableGroup3.Groupings.Add(new Telerik.Reporting.Grouping(null));
            tableGroup3.Name = "detailTableGroup";
            table1.RowGroups.Add(tableGroup3);
            table1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(3.6466598510742188D), Telerik.Reporting.Drawing.Unit.Inch(1.2500004768371582D));
            table1.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            table1.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Solid;
            //
            // textBox4
            //
            textBox4.Name = "textBox4";
            textBox4.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.083333969116211D), Telerik.Reporting.Drawing.Unit.Inch(0.25000011920928955D));
            textBox4.Style.BackgroundColor = System.Drawing.Color.WhiteSmoke;
            textBox4.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            textBox4.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Dashed;
            textBox4.Style.Font.Bold = true;
            textBox4.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            textBox4.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            textBox4.StyleName = "";
            textBox4.Value = "Serial Number";
            //
            // textBox6
            //
            textBox6.Name = "textBox6";
            textBox6.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(2.5633251667022705D), Telerik.Reporting.Drawing.Unit.Inch(0.25000011920928955D));
            textBox6.Style.BackgroundColor = System.Drawing.Color.WhiteSmoke;
            textBox6.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Dashed;
            textBox6.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Dashed;
            textBox6.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            textBox6.Value = "= Fields.SerialNumber";
            //
            // textBox9
            //
            textBox9.Name = "textBox9";
            textBox9.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.083333969116211D), Telerik.Reporting.Drawing.Unit.Inch(0.25000011920928955D));
            textBox9.Style.BackgroundColor = System.Drawing.Color.White;
            textBox9.Style.Font.Bold = true;
            textBox9.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            textBox9.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            textBox9.StyleName = "";
            textBox9.Value = "Report Date";
            //
            // textBox10
            //
            textBox10.Format = "{0:D}";
            textBox10.Name = "textBox10";
            textBox10.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(2.5633251667022705D), Telerik.Reporting.Drawing.Unit.Inch(0.25000011920928955D));
            textBox10.Style.BackgroundColor = System.Drawing.Color.White;
            textBox10.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Dashed;
            textBox10.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            textBox10.StyleName = "";
            textBox10.Value = "= Fields.ReportDate";
            //
            // textBox15
            //
            textBox15.Name = "textBox15";
            textBox15.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.083333969116211D), Telerik.Reporting.Drawing.Unit.Inch(0.25000011920928955D));
            textBox15.Style.BackgroundColor = System.Drawing.Color.WhiteSmoke;
            textBox15.Style.Font.Bold = true;
            textBox15.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            textBox15.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            textBox15.StyleName = "";
            textBox15.Value = "Duration";
            //
            // textBox16
            //
            textBox16.Format = "";
            textBox16.Name = "textBox16";
            textBox16.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(2.5633251667022705D), Telerik.Reporting.Drawing.Unit.Inch(0.2500000298023224D));
            textBox16.Style.BackgroundColor = System.Drawing.Color.WhiteSmoke;
            textBox16.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Dashed;
            textBox16.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            textBox16.StyleName = "";
            textBox16.Value = "= Floor(Fields.RunDuration / 60) + \" min \" + Round(Fields.RunDuration Mod 60) + \" sec\"";
            //
            // textBox18
            //
            textBox18.Name = "textBox18";
            textBox18.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.083333969116211D), Telerik.Reporting.Drawing.Unit.Inch(0.25000011920928955D));
            textBox18.Style.BackgroundColor = System.Drawing.Color.White;
            textBox18.Style.Font.Bold = true;
            textBox18.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            textBox18.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            textBox18.StyleName = "";
            textBox18.Value = "Stop Time";
            //
            // textBox19
            //
            textBox19.Format = "{0:T}";
            textBox19.Name = "textBox19";
            textBox19.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(2.5633251667022705D), Telerik.Reporting.Drawing.Unit.Inch(0.2500000298023224D));
            textBox19.Style.BackgroundColor = System.Drawing.Color.White;
            textBox19.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Dashed;
            textBox19.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            textBox19.StyleName = "";
            textBox19.Value = "= Fields.RunStopTime";
            //
            // textBox21
            //
            textBox21.Name = "textBox21";
            textBox21.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.083333969116211D), Telerik.Reporting.Drawing.Unit.Inch(0.25000011920928955D));
            textBox21.Style.BackgroundColor = System.Drawing.Color.WhiteSmoke;
            textBox21.Style.Font.Bold = true;
            textBox21.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            textBox21.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            textBox21.StyleName = "";
            textBox21.Value = "Start Time";
            //
            // textBox22
            //
            textBox22.Format = "{0:T}";
            textBox22.Name = "textBox22";
            textBox22.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(2.5633251667022705D), Telerik.Reporting.Drawing.Unit.Inch(0.2500000298023224D));
            textBox22.Style.BackgroundColor = System.Drawing.Color.WhiteSmoke;
            textBox22.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Dashed;
            textBox22.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            textBox22.StyleName = "";
            textBox22.Value = "= Fields.RunStartTime";
            //
            // objectDataSource1
            //
            objectDataSource1.DataMember = "GetData";
            objectDataSource1.DataSource = typeof(CalibrationReportObjectDataSource);
            objectDataSource1.Name = "objectDataSource1";
            objectDataSource1.Parameters.AddRange(new Telerik.Reporting.ObjectDataSourceParameter[] {
                new Telerik.Reporting.ObjectDataSourceParameter("calibrationId", typeof(int), "= Parameters.CalibrationId.Value")});
            //
            // table2
            //
            table2.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(1.2556077241897583D)));
            table2.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(1.010099172592163D)));
            table2.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Inch(0.25D)));
            table2.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Inch(0.2499999850988388D)));
            table2.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Inch(0.25D)));
            table2.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Inch(0.25D)));
            table2.Body.SetCellContent(0, 0, textBox24);
            table2.Body.SetCellContent(0, 1, textBox26);
            table2.Body.SetCellContent(3, 0, textBox29);
            table2.Body.SetCellContent(3, 1, textBox31);
            table2.Body.SetCellContent(2, 0, textBox33);
            table2.Body.SetCellContent(2, 1, textBox34);
            table2.Body.SetCellContent(1, 0, textBox36);
            table2.Body.SetCellContent(1, 1, textBox37);
            tableGroup10.Name = "group10";
            tableGroup11.Name = "tableGroup4";
            tableGroup9.ChildGroups.Add(tableGroup10);
            tableGroup9.ChildGroups.Add(tableGroup11);
            tableGroup9.Name = "tableGroup3";
            tableGroup9.ReportItem = textBox5;
            table2.ColumnGroups.Add(tableGroup9);
            table2.DataSource = objectDataSource1;
            table2.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
                textBox24,
                textBox26,
                textBox36,
                textBox37,
                textBox33,
                textBox34,
                textBox29,
                textBox31,
                textBox5});
            table2.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0D), Telerik.Reporting.Drawing.Unit.Inch(1.399999976158142D));
            table2.Name = "table2";
            tableGroup13.Name = "group6";
            tableGroup14.Name = "group9";
            tableGroup15.Name = "group8";
            tableGroup16.Name = "group7";
            tableGroup12.ChildGroups.Add(tableGroup13);
            tableGroup12.ChildGroups.Add(tableGroup14);
            tableGroup12.ChildGroups.Add(tableGroup15);
            tableGroup12.ChildGroups.Add(tableGroup16);
            tableGroup12.Groupings.Add(new Telerik.Reporting.Grouping(null));
            tableGroup12.Name = "detailTableGroup1";
            table2.RowGroups.Add(tableGroup12);
            table2.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(2.265706777572632D), Telerik.Reporting.Drawing.Unit.Inch(1.25D));
            table2.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            //
            // textBox24
            //
            textBox24.Name = "textBox24";
            textBox24.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.2556079626083374D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            textBox24.Style.BackgroundColor = System.Drawing.Color.WhiteSmoke;
            textBox24.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            textBox24.Style.Font.Bold = true;
            textBox24.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            textBox24.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            textBox24.StyleName = "";
            textBox24.Value = "Canister Size";
            //
            // textBox26
            //
            textBox26.Name = "textBox26";
            textBox26.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.010099172592163D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            textBox26.Style.BackgroundColor = System.Drawing.Color.WhiteSmoke;
            textBox26.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Dashed;
            textBox26.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            textBox26.Value = "= Fields.CanisterSize + \"cc\"";
            //
            // textBox29
            //
            textBox29.Name = "textBox29";
            textBox29.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.2556079626083374D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            textBox29.Style.BackgroundColor = System.Drawing.Color.White;
            textBox29.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            textBox29.Style.Font.Bold = true;
            textBox29.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            textBox29.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            textBox29.StyleName = "";
            textBox29.Value = "Target Flow Rate";
            //
            // textBox31
            //
            textBox31.Format = "";
            textBox31.Name = "textBox31";
            textBox31.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.010099172592163D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            textBox31.Style.BackgroundColor = System.Drawing.Color.White;
            textBox31.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Dashed;
            textBox31.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            textBox31.StyleName = "";
            textBox31.Value = "= Fields.TargetFlowRate + \" cc/min\"";
            //
            // textBox33
            //
            textBox33.Name = "textBox33";
            textBox33.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.2556079626083374D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            textBox33.Style.BackgroundColor = System.Drawing.Color.WhiteSmoke;
            textBox33.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            textBox33.Style.Font.Bold = true;
            textBox33.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            textBox33.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            textBox33.StyleName = "";
            textBox33.Value = "Time to Fill";
            //
            // textBox34
            //
            textBox34.Name = "textBox34";
            textBox34.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.010099172592163D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            textBox34.Style.BackgroundColor = System.Drawing.Color.WhiteSmoke;
            textBox34.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Dashed;
            textBox34.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            textBox34.StyleName = "";
            textBox34.Value = "= (Fields.TimeToFillInHours) + \" hours\"";
            //
            // textBox36
            //
            textBox36.Name = "textBox36";
            textBox36.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.2556079626083374D), Telerik.Reporting.Drawing.Unit.Inch(0.2499999850988388D));
            textBox36.Style.BackgroundColor = System.Drawing.Color.White;
            textBox36.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            textBox36.Style.Font.Bold = true;
            textBox36.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            textBox36.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            textBox36.StyleName = "";
            textBox36.Value = "Target Vacuum";
            //
            // textBox37
            //
            textBox37.Name = "textBox37";
            textBox37.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.010099172592163D), Telerik.Reporting.Drawing.Unit.Inch(0.2499999850988388D));
            textBox37.Style.BackgroundColor = System.Drawing.Color.White;
            textBox37.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Dashed;
            textBox37.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            textBox37.StyleName = "";
            textBox37.Value = "= Fields.TargetVacuum + \" inHg\"";
            //
            // table4
            //
            table4.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.9000001549720764D)));
            table4.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.9999999403953552D)));
            table4.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Inch(0.2500000596046448D)));
            table4.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Inch(0.2500000298023224D)));
            table4.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Inch(0.2500000298023224D)));
            table4.Body.SetCellContent(0, 0, textBox11);
            table4.Body.SetCellContent(1, 0, textBox14);
            table4.Body.SetCellContent(2, 0, textBox23);
            table4.Body.SetCellContent(0, 1, textBox32);
            table4.Body.SetCellContent(1, 1, textBox17);
            table4.Body.SetCellContent(2, 1, textBox20);
            tableGroup18.Name = "group16";
            tableGroup19.Name = "tableGroup5";
            tableGroup17.ChildGroups.Add(tableGroup18);
            tableGroup17.ChildGroups.Add(tableGroup19);
            tableGroup17.Name = "tableGroup2";
            tableGroup17.ReportItem = textBox8;
            table4.ColumnGroups.Add(tableGroup17);
            table4.DataSource = objectDataSource1;
            table4.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
                textBox11,
                textBox32,
                textBox14,
                textBox17,
                textBox23,
                textBox20,
                textBox8});
            table4.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(4.355829238891602D), Telerik.Reporting.Drawing.Unit.Inch(1.4000000953674316D));
            table4.Name = "table4";
            tableGroup21.Name = "group17";
            tableGroup22.Name = "group18";
            tableGroup23.Name = "group19";
            tableGroup20.ChildGroups.Add(tableGroup21);
            tableGroup20.ChildGroups.Add(tableGroup22);
            tableGroup20.ChildGroups.Add(tableGroup23);
            tableGroup20.Groupings.Add(new Telerik.Reporting.Grouping(null));
            tableGroup20.Name = "detailTableGroup3";
            table4.RowGroups.Add(tableGroup20);
            table4.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.9000002145767212D), Telerik.Reporting.Drawing.Unit.Inch(1.0000001192092896D));
            //
            // textBox11
            //
            textBox11.Name = "textBox11";
            textBox11.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.9000000357627869D), Telerik.Reporting.Drawing.Unit.Inch(0.2500000596046448D));
            textBox11.Style.BackgroundColor = System.Drawing.Color.WhiteSmoke;
            textBox11.Style.Font.Bold = true;
            textBox11.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            textBox11.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            textBox11.Value = "Atmosphere";
            //
            // textBox14
            //
            textBox14.Name = "textBox14";
            textBox14.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.9000000357627869D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            textBox14.Style.Font.Bold = true;
            textBox14.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            textBox14.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            textBox14.StyleName = "";
            textBox14.Value = "Elevation";
            //
            // textBox23
            //
            textBox23.Name = "textBox23";
            textBox23.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.9000000357627869D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            textBox23.Style.BackgroundColor = System.Drawing.Color.WhiteSmoke;
            textBox23.Style.Font.Bold = true;
            textBox23.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            textBox23.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            textBox23.StyleName = "";
            textBox23.Value = "Temperature";
            //
            // textBox32
            //
            textBox32.Name = "textBox32";
            textBox32.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1D), Telerik.Reporting.Drawing.Unit.Inch(0.2500000298023224D));
            textBox32.Style.BackgroundColor = System.Drawing.Color.WhiteSmoke;
            textBox32.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Dashed;
            textBox32.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            textBox32.Value = "= Fields.SamplingAtm + \" psia\"";
            //
            // textBox17
            //
            textBox17.Name = "textBox17";
            textBox17.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            textBox17.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Dashed;
            textBox17.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            textBox17.StyleName = "";
            textBox17.Value = "= Fields.SamplingElevation + \" feet\"";
            //
            // textBox20
            //
            textBox20.Name = "textBox20";
            textBox20.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            textBox20.Style.BackgroundColor = System.Drawing.Color.WhiteSmoke;
            textBox20.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Dashed;
            textBox20.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            textBox20.StyleName = "";
            textBox20.Value = "= Fields.SamplingTemp + \" Celsius\"";
            //
            // textBox12
            //
            textBox12.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0D), Telerik.Reporting.Drawing.Unit.Inch(2.8000001907348633D));
            textBox12.Name = "textBox12";
            textBox12.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(2.1000001430511475D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            textBox12.Style.Font.Bold = true;
            textBox12.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(12D);
            textBox12.Value = "Calibration Details";
            //
            // table5
            //
            table5.Bindings.Add(new Telerik.Reporting.Binding("Style.Visible", "= IIf(Fields.LeakCheckDuration > 0, True, False)"));
            table5.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.8599998354911804D)));
            table5.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.8599998354911804D)));
            table5.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.8599998354911804D)));
            table5.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.6562501788139343D)));
            table5.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.9856569766998291D)));
            table5.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Inch(0.25D)));
            table5.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Inch(0.2499999850988388D)));
            table5.Body.SetCellContent(0, 0, textBox28);
            table5.Body.SetCellContent(0, 1, textBox38);
            table5.Body.SetCellContent(0, 2, textBox45);
            table5.Body.SetCellContent(0, 4, textBox49);
            table5.Body.SetCellContent(0, 3, textBox52);
            table5.Body.SetCellContent(1, 0, textBox35);
            table5.Body.SetCellContent(1, 1, textBox40);
            table5.Body.SetCellContent(1, 2, textBox44);
            table5.Body.SetCellContent(1, 3, textBox47);
            table5.Body.SetCellContent(1, 4, textBox48);
            tableGroup25.Name = "group2";
            tableGroup26.Name = "tableGroup9";
            tableGroup24.ChildGroups.Add(tableGroup25);
            tableGroup24.ChildGroups.Add(tableGroup26);
            tableGroup24.Name = "tableGroup8";
            tableGroup24.ReportItem = textBox13;
            tableGroup28.Name = "group23";
            tableGroup27.ChildGroups.Add(tableGroup28);
            tableGroup27.Name = "group22";
            tableGroup27.ReportItem = textBox41;
            tableGroup30.Name = "group27";
            tableGroup29.ChildGroups.Add(tableGroup30);
            tableGroup29.Name = "group26";
            tableGroup29.ReportItem = textBox51;
            tableGroup32.Name = "group25";
            tableGroup31.ChildGroups.Add(tableGroup32);
            tableGroup31.Name = "group24";
            tableGroup31.ReportItem = textBox46;
            table5.ColumnGroups.Add(tableGroup24);
            table5.ColumnGroups.Add(tableGroup27);
            table5.ColumnGroups.Add(tableGroup29);
            table5.ColumnGroups.Add(tableGroup31);
            table5.DataSource = objectDataSource1;
            table5.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
                textBox28,
                textBox38,
                textBox45,
                textBox52,
                textBox49,
                textBox35,
                textBox40,
                textBox44,
                textBox47,
                textBox48,
                textBox13,
                textBox41,
                textBox51,
                textBox46});
            table5.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(3.941853719879873E-05D), Telerik.Reporting.Drawing.Unit.Inch(3.200000047683716D));
            table5.Name = "table5";
            tableGroup34.Name = "group20";
            tableGroup35.Name = "group21";
            tableGroup33.ChildGroups.Add(tableGroup34);
            tableGroup33.ChildGroups.Add(tableGroup35);
            tableGroup33.Groupings.Add(new Telerik.Reporting.Grouping(null));
            tableGroup33.Name = "detailTableGroup4";
            table5.RowGroups.Add(tableGroup33);
            table5.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(4.221906661987305D), Telerik.Reporting.Drawing.Unit.Inch(0.75D));
            table5.Style.Visible = true;
            //
            // textBox28
            //
            textBox28.CanShrink = false;
            textBox28.Name = "textBox28";
            textBox28.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.8600000143051147D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            textBox28.Style.BackgroundColor = System.Drawing.Color.WhiteSmoke;
            textBox28.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dashed;
            textBox28.Style.Font.Bold = true;
            textBox28.Value = "Start Time";
            //
            // textBox38
            //
            textBox38.CanShrink = false;
            textBox38.Name = "textBox38";
            textBox38.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.8600000143051147D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            textBox38.Style.BackgroundColor = System.Drawing.Color.WhiteSmoke;
            textBox38.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dashed;
            textBox38.Style.Font.Bold = true;
            textBox38.Value = "Stop Time";
            //
            // textBox45
            //
            textBox45.CanShrink = false;
            textBox45.Name = "textBox45";
            textBox45.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.85999995470047D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            textBox45.Style.BackgroundColor = System.Drawing.Color.WhiteSmoke;
            textBox45.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dashed;
            textBox45.Style.Font.Bold = true;
            textBox45.StyleName = "";
            textBox45.Value = "Duration";
            //
            // textBox49
            //
            textBox49.CanShrink = false;
            textBox49.Name = "textBox49";
            textBox49.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.9856569766998291D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            textBox49.Style.BackgroundColor = System.Drawing.Color.WhiteSmoke;
            textBox49.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dashed;
            textBox49.Style.Font.Bold = true;
            textBox49.StyleName = "";
            textBox49.Value = "Leak Rate";
            //
            // textBox52
            //
            textBox52.CanShrink = false;
            textBox52.Format = "{0}";
            textBox52.Name = "textBox52";
            textBox52.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.6562501788139343D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            textBox52.Style.BackgroundColor = System.Drawing.Color.WhiteSmoke;
            textBox52.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dashed;
            textBox52.Style.Font.Bold = true;
            textBox52.StyleName = "";
            textBox52.Value = "Pass";
            //
            // textBox35
            //
            textBox35.CanShrink = false;
            textBox35.Format = "{0:T}";
            textBox35.Name = "textBox35";
            textBox35.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.8600000143051147D), Telerik.Reporting.Drawing.Unit.Inch(0.2499999850988388D));
            textBox35.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dashed;
            textBox35.StyleName = "";
            textBox35.Value = "= Fields.LeakCheckStartTime";
            //
            // textBox40
            //
            textBox40.CanShrink = false;
            textBox40.Format = "{0:T}";
            textBox40.Name = "textBox40";
            textBox40.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.8600000143051147D), Telerik.Reporting.Drawing.Unit.Inch(0.2499999850988388D));
            textBox40.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dashed;
            textBox40.StyleName = "";
            textBox40.Value = "= Fields.LeakCheckStopTime";
            //
            // textBox44
            //
            textBox44.CanShrink = false;
            textBox44.Name = "textBox44";
            textBox44.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.85999995470047D), Telerik.Reporting.Drawing.Unit.Inch(0.2499999850988388D));
            textBox44.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dashed;
            textBox44.StyleName = "";
            textBox44.Value = "= Floor(Fields.LeakCheckDuration/ 60) + \" min \" + Round(Fields.LeakCheckDuration Mod 60) + \" sec\"";
            //
            // textBox47
            //
            textBox47.CanShrink = false;
            textBox47.Name = "textBox47";
            textBox47.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.6562501788139343D), Telerik.Reporting.Drawing.Unit.Inch(0.2499999850988388D));
            textBox47.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dashed;
            textBox47.StyleName = "";
            textBox47.Value = "= Fields.IsLeakCheckPassed";
            //
            // textBox48
            //
            textBox48.CanShrink = false;
            textBox48.Format = "{0:N2}";
            textBox48.Name = "textBox48";
            textBox48.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.9856569766998291D), Telerik.Reporting.Drawing.Unit.Inch(0.2499999850988388D));
            textBox48.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dashed;
            textBox48.StyleName = "";
            textBox48.Value = "= Fields.LeakPsid + \" cc/min\"";
            //
            // table6
            //
            table6.Bindings.Add(new Telerik.Reporting.Binding("Visible", "= IIf(Fields.CalibrationDuration > 0, True, False)"));
            table6.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.8645814657211304D)));
            table6.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.8599995970726013D)));
            table6.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.8749995231628418D)));
            table6.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.9633501172065735D)));
            table6.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.8124986886978149D)));
            table6.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.84375D)));
            table6.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.8333333730697632D)));
            table6.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Inch(0.25D)));
            table6.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Inch(0.2499999850988388D)));
            table6.Body.SetCellContent(0, 0, textBox50);
            table6.Body.SetCellContent(0, 1, textBox53);
            table6.Body.SetCellContent(0, 2, textBox54);
            table6.Body.SetCellContent(1, 0, textBox57);
            table6.Body.SetCellContent(1, 1, textBox58);
            table6.Body.SetCellContent(1, 2, textBox59);
            table6.Body.SetCellContent(0, 4, textBox81);
            table6.Body.SetCellContent(1, 4, textBox82);
            table6.Body.SetCellContent(0, 3, textBox95);
            table6.Body.SetCellContent(1, 3, textBox56);
            table6.Body.SetCellContent(0, 6, textBox61);
            table6.Body.SetCellContent(1, 6, textBox84);
            table6.Body.SetCellContent(0, 5, textBox65);
            table6.Body.SetCellContent(1, 5, textBox103);
            tableGroup37.Name = "group2";
            tableGroup38.Name = "tableGroup9";
            tableGroup36.ChildGroups.Add(tableGroup37);
            tableGroup36.ChildGroups.Add(tableGroup38);
            tableGroup36.Name = "tableGroup8";
            tableGroup36.ReportItem = textBox62;
            tableGroup40.Name = "group23";
            tableGroup39.ChildGroups.Add(tableGroup40);
            tableGroup39.Name = "group22";
            tableGroup39.ReportItem = textBox63;
            tableGroup42.Name = "group27";
            tableGroup41.ChildGroups.Add(tableGroup42);
            tableGroup41.Name = "group26";
            tableGroup41.ReportItem = textBox64;
            tableGroup44.Name = "group29";
            tableGroup43.ChildGroups.Add(tableGroup44);
            tableGroup43.Name = "group28";
            tableGroup43.ReportItem = textBox80;
            tableGroup46.Name = "group38";
            tableGroup45.ChildGroups.Add(tableGroup46);
            tableGroup45.Name = "group35";
            tableGroup45.ReportItem = textBox55;
            tableGroup48.Name = "group31";
            tableGroup47.ChildGroups.Add(tableGroup48);
            tableGroup47.Name = "group30";
            tableGroup47.ReportItem = textBox83;
            table6.ColumnGroups.Add(tableGroup36);
            table6.ColumnGroups.Add(tableGroup39);
            table6.ColumnGroups.Add(tableGroup41);
            table6.ColumnGroups.Add(tableGroup43);
            table6.ColumnGroups.Add(tableGroup45);
            table6.ColumnGroups.Add(tableGroup47);
            table6.DataSource = objectDataSource1;
            table6.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
                textBox50,
                textBox53,
                textBox54,
                textBox95,
                textBox81,
                textBox65,
                textBox61,
                textBox57,
                textBox58,
                textBox59,
                textBox56,
                textBox82,
                textBox103,
                textBox84,
                textBox62,
                textBox63,
                textBox64,
                textBox80,
                textBox55,
                textBox83});
            table6.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0D), Telerik.Reporting.Drawing.Unit.Inch(4.100000381469727D));
            table6.Name = "table6";
            tableGroup50.Name = "group20";
            tableGroup51.Name = "group21";
            tableGroup49.ChildGroups.Add(tableGroup50);
            tableGroup49.ChildGroups.Add(tableGroup51);
            tableGroup49.Groupings.Add(new Telerik.Reporting.Grouping(null));
            tableGroup49.Name = "detailTableGroup4";
            table6.RowGroups.Add(tableGroup49);
            table6.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(6.0525126457214355D), Telerik.Reporting.Drawing.Unit.Inch(0.75D));
            //
            // textBox50
            //
            textBox50.Name = "textBox50";
            textBox50.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.8645822405815125D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            textBox50.Style.BackgroundColor = System.Drawing.Color.WhiteSmoke;
            textBox50.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dashed;
            textBox50.Style.Font.Bold = true;
            textBox50.Value = "Start Time";
            //
            // textBox53
            //
            textBox53.Name = "textBox53";
            textBox53.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.8600000143051147D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            textBox53.Style.BackgroundColor = System.Drawing.Color.WhiteSmoke;
            textBox53.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dashed;
            textBox53.Style.Font.Bold = true;
            textBox53.Value = "Stop Time";
            //
            // textBox54
            //
            textBox54.Name = "textBox54";
            textBox54.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.8749992251396179D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            textBox54.Style.BackgroundColor = System.Drawing.Color.WhiteSmoke;
            textBox54.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dashed;
            textBox54.Style.Font.Bold = true;
            textBox54.StyleName = "";
            textBox54.Value = "Duration";
            //
            // textBox57
            //
            textBox57.Format = "{0:T}";
            textBox57.Name = "textBox57";
            textBox57.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.8645822405815125D), Telerik.Reporting.Drawing.Unit.Inch(0.2499999850988388D));
            textBox57.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dashed;
            textBox57.StyleName = "";
            textBox57.Value = "= Fields.CalibrationStartTime";
            //
            // textBox58
            //
            textBox58.Format = "{0:T}";
            textBox58.Name = "textBox58";
            textBox58.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.8600000143051147D), Telerik.Reporting.Drawing.Unit.Inch(0.2499999850988388D));
            textBox58.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dashed;
            textBox58.StyleName = "";
            textBox58.Value = "= Fields.CalibrationStopTime";
            //
            // textBox59
            //
            textBox59.Name = "textBox59";
            textBox59.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.8749992251396179D), Telerik.Reporting.Drawing.Unit.Inch(0.2499999850988388D));
            textBox59.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dashed;
            textBox59.StyleName = "";
            textBox59.Value = "= Floor(Fields.CalibrationDuration / 60) + \" min \" + Round(Fields.CalibrationDuration Mod 60) + \" sec\"";
            //
            // textBox81
            //
            textBox81.Name = "textBox81";
            textBox81.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.8124990463256836D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            textBox81.Style.BackgroundColor = System.Drawing.Color.WhiteSmoke;
            textBox81.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dashed;
            textBox81.Style.Font.Bold = true;
            textBox81.StyleName = "";
            textBox81.Value = "Initial Flow";
            //
            // textBox82
            //
            textBox82.Format = "";
            textBox82.Name = "textBox82";
            textBox82.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.8124990463256836D), Telerik.Reporting.Drawing.Unit.Inch(0.2499999850988388D));
            textBox82.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dashed;
            textBox82.StyleName = "";
            textBox82.Value = "= Fields.VerifyFlowRate + \" cc/min\"";
            //
            // textBox95
            //
            textBox95.Name = "textBox95";
            textBox95.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.9633501172065735D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            textBox95.Style.BackgroundColor = System.Drawing.Color.WhiteSmoke;
            textBox95.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dashed;
            textBox95.Style.Font.Bold = true;
            textBox95.StyleName = "";
            textBox95.Value = "Steps Moved";
            //
            // textBox56
            //
            textBox56.Name = "textBox56";
            textBox56.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.9633501172065735D), Telerik.Reporting.Drawing.Unit.Inch(0.2499999850988388D));
            textBox56.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dashed;
            textBox56.StyleName = "";
            textBox56.Value = "= Fields.TotalStepsMoved";
            //
            // textBox61
            //
            textBox61.Name = "textBox61";
            textBox61.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.8333334922790527D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            textBox61.Style.BackgroundColor = System.Drawing.Color.WhiteSmoke;
            textBox61.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dashed;
            textBox61.Style.Font.Bold = true;
            textBox61.StyleName = "";
            textBox61.Value = "Restrictor";
            //
            // textBox84
            //
            textBox84.Name = "textBox84";
            textBox84.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.8333334922790527D), Telerik.Reporting.Drawing.Unit.Inch(0.2499999850988388D));
            textBox84.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dashed;
            textBox84.StyleName = "";
            textBox84.Value = "= Fields.CorrectRestrictor";
            //
            // textBox65
            //
            textBox65.Name = "textBox65";
            textBox65.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.8437500596046448D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            textBox65.Style.BackgroundColor = System.Drawing.Color.WhiteSmoke;
            textBox65.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dashed;
            textBox65.Style.Font.Bold = true;
            textBox65.StyleName = "";
            textBox65.Value = "Final Flow";
            //
            // textBox103
            //
            textBox103.Format = "";
            textBox103.Name = "textBox103";
            textBox103.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.8437500596046448D), Telerik.Reporting.Drawing.Unit.Inch(0.2499999850988388D));
            textBox103.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dashed;
            textBox103.StyleName = "";
            textBox103.Value = "= Fields.FinalFlowRate + \" cc/min\"";
            //
            // table3
            //
            table3.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.8687499761581421D)));
            table3.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(1.0386435985565186D)));
            table3.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Inch(0.2500019073486328D)));
            table3.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Inch(0.2500019073486328D)));
            table3.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Inch(0.2500000596046448D)));
            table3.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Inch(0.2500000596046448D)));
            table3.Body.SetCellContent(0, 0, textBox25);
            table3.Body.SetCellContent(0, 1, textBox30);
            table3.Body.SetCellContent(1, 0, textBox27);
            table3.Body.SetCellContent(1, 1, textBox39);
            table3.Body.SetCellContent(2, 0, textBox60);
            table3.Body.SetCellContent(2, 1, textBox98);
            table3.Body.SetCellContent(3, 0, textBox101);
            table3.Body.SetCellContent(3, 1, textBox102);
            tableGroup53.Name = "group12";
            tableGroup54.Name = "tableGroup7";
            tableGroup52.ChildGroups.Add(tableGroup53);
            tableGroup52.ChildGroups.Add(tableGroup54);
            tableGroup52.Name = "tableGroup6";
            tableGroup52.ReportItem = textBox7;
            table3.ColumnGroups.Add(tableGroup52);
            table3.DataSource = objectDataSource1;
            table3.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
                textBox25,
                textBox30,
                textBox27,
                textBox39,
                textBox60,
                textBox98,
                textBox101,
                textBox102,
                textBox7});
            table3.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(2.367539405822754D), Telerik.Reporting.Drawing.Unit.Inch(1.4000056982040405D));
            table3.Name = "table3";
            tableGroup56.Name = "group13";
            tableGroup57.Name = "group14";
            tableGroup58.Name = "group15";
            tableGroup59.Name = "group34";
            tableGroup55.ChildGroups.Add(tableGroup56);
            tableGroup55.ChildGroups.Add(tableGroup57);
            tableGroup55.ChildGroups.Add(tableGroup58);
            tableGroup55.ChildGroups.Add(tableGroup59);
            tableGroup55.Groupings.Add(new Telerik.Reporting.Grouping(null));
            tableGroup55.Name = "detailTableGroup2";
            table3.RowGroups.Add(tableGroup55);
            table3.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.9073935747146606D), Telerik.Reporting.Drawing.Unit.Inch(1.250005841255188D));
            table3.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            //
            // textBox25
            //
            textBox25.Name = "textBox25";
            textBox25.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.8687500953674316D), Telerik.Reporting.Drawing.Unit.Inch(0.2500019073486328D));
            textBox25.Style.BackgroundColor = System.Drawing.Color.WhiteSmoke;
            textBox25.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            textBox25.Style.Font.Bold = true;
            textBox25.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            textBox25.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            textBox25.Value = "Atmosphere";
            //
            // textBox30
            //
            textBox30.Name = "textBox30";
            textBox30.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.0386435985565186D), Telerik.Reporting.Drawing.Unit.Inch(0.2500019073486328D));
            textBox30.Style.BackgroundColor = System.Drawing.Color.WhiteSmoke;
            textBox30.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Dashed;
            textBox30.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            textBox30.Value = "= Fields.CalibrationAtm + \" psia\"";
            //
            // textBox27
            //
            textBox27.Name = "textBox27";
            textBox27.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.8687500953674316D), Telerik.Reporting.Drawing.Unit.Inch(0.2500019073486328D));
            textBox27.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            textBox27.Style.Font.Bold = true;
            textBox27.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            textBox27.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            textBox27.StyleName = "";
            textBox27.Value = "Elevation";
            //
            // textBox39
            //
            textBox39.Name = "textBox39";
            textBox39.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.0386435985565186D), Telerik.Reporting.Drawing.Unit.Inch(0.2500019073486328D));
            textBox39.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Dashed;
            textBox39.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            textBox39.StyleName = "";
            textBox39.Value = "= Fields.CalibrationElevation + \" feet\"";
            //
            // textBox60
            //
            textBox60.Name = "textBox60";
            textBox60.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.8687500953674316D), Telerik.Reporting.Drawing.Unit.Inch(0.25000008940696716D));
            textBox60.Style.BackgroundColor = System.Drawing.Color.WhiteSmoke;
            textBox60.Style.Font.Bold = true;
            textBox60.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            textBox60.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            textBox60.StyleName = "";
            textBox60.Value = "Ballast";
            //
            // textBox98
            //
            textBox98.Name = "textBox98";
            textBox98.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.0386435985565186D), Telerik.Reporting.Drawing.Unit.Inch(0.25000008940696716D));
            textBox98.Style.BackgroundColor = System.Drawing.Color.WhiteSmoke;
            textBox98.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Dashed;
            textBox98.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            textBox98.StyleName = "";
            textBox98.Value = "= Fields.BallastStatus";
            //
            // textBox101
            //
            textBox101.Name = "textBox101";
            textBox101.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.8687500953674316D), Telerik.Reporting.Drawing.Unit.Inch(0.25000008940696716D));
            textBox101.Style.Font.Bold = true;
            textBox101.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            textBox101.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            textBox101.StyleName = "";
            textBox101.Value = "Micro-QT™";
            //
            // textBox102
            //
            textBox102.Name = "textBox102";
            textBox102.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.0386435985565186D), Telerik.Reporting.Drawing.Unit.Inch(0.25000008940696716D));
            textBox102.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Dashed;
            textBox102.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            textBox102.StyleName = "";
            textBox102.Value = "= Fields.MQTStatus";
            //
            // textBox3
            //
            textBox3.Bindings.Add(new Telerik.Reporting.Binding("Style.Visible", "= IIf(Fields.LeakCheckDuration > 0, False, True)"));
            textBox3.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(7.883707439759746E-05D), Telerik.Reporting.Drawing.Unit.Inch(3.200000047683716D));
            textBox3.Name = "textBox3";
            textBox3.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.587921142578125D), Telerik.Reporting.Drawing.Unit.Inch(0.224853515625D));
            textBox3.Style.Font.Bold = true;
            textBox3.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(11D);
            textBox3.Value = "No Leak Check Data";
            //
            // textBox69
            //
            textBox69.Bindings.Add(new Telerik.Reporting.Binding("Style.Visible", "= IIf(Fields.CalibrationDuration > 0, False, True)"));
            textBox69.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0D), Telerik.Reporting.Drawing.Unit.Inch(4.09999942779541D));
            textBox69.Name = "textBox69";
            textBox69.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.5D), Telerik.Reporting.Drawing.Unit.Inch(0.2000001221895218D));
            textBox69.Style.Font.Bold = true;
            textBox69.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(11D);
            textBox69.Value = "No Calibration Data";
            //
            // graph1
            //
            graph1.Bindings.Add(new Telerik.Reporting.Binding("Style.Visible", "= IIf(Fields.VerificationDuration > 0, True, False)"));
            graphGroup1.Groupings.Add(new Telerik.Reporting.Grouping("= Fields.InHgVacuum"));
            graphGroup1.Name = "inHgVacuumGroup";
            graph1.CategoryGroups.Add(graphGroup1);
            graph1.CoordinateSystems.Add(cartesianCoordinateSystem1);
            graph1.DataSource = objectDataSource3;
            graph1.Legend.Style.LineColor = System.Drawing.Color.LightGray;
            graph1.Legend.Style.LineWidth = Telerik.Reporting.Drawing.Unit.Inch(0D);
            graph1.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0D), Telerik.Reporting.Drawing.Unit.Inch(6.299999713897705D));
            graph1.Name = "graph1";
            graph1.PlotAreaStyle.LineColor = System.Drawing.Color.LightGray;
            graph1.PlotAreaStyle.LineWidth = Telerik.Reporting.Drawing.Unit.Inch(0D);
            graph1.Series.Add(lineSeries1);
            graphGroup2.Groupings.Add(new Telerik.Reporting.Grouping("= Fields.CalibrationId"));
            graphGroup2.Name = "calibrationIdGroup";
            graphGroup2.Sortings.Add(new Telerik.Reporting.Sorting("= Fields.CalibrationId", Telerik.Reporting.SortDirection.Asc));
            graph1.SeriesGroups.Add(graphGroup2);
            graph1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(4.432277202606201D), Telerik.Reporting.Drawing.Unit.Inch(3D));
            graph1.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dashed;
            graph1.Style.Padding.Bottom = Telerik.Reporting.Drawing.Unit.Pixel(10D);
            graph1.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Pixel(10D);
            graph1.Style.Padding.Right = Telerik.Reporting.Drawing.Unit.Pixel(10D);
            graph1.Style.Padding.Top = Telerik.Reporting.Drawing.Unit.Pixel(10D);
            graphTitle1.Position = Telerik.Reporting.GraphItemPosition.TopCenter;
            graphTitle1.Style.LineColor = System.Drawing.Color.LightGray;
            graphTitle1.Style.LineWidth = Telerik.Reporting.Drawing.Unit.Inch(0D);
            graphTitle1.Text = "Flow Profile";
            graph1.Titles.Add(graphTitle1);
            //
            // cartesianCoordinateSystem1
            //
            cartesianCoordinateSystem1.Name = "cartesianCoordinateSystem1";
            cartesianCoordinateSystem1.XAxis = graphAxis3;
            cartesianCoordinateSystem1.YAxis = graphAxis1;
            //
            // graphAxis3
            //
            graphAxis3.MajorGridLineStyle.LineColor = System.Drawing.Color.LightGray;
            graphAxis3.MajorGridLineStyle.LineWidth = Telerik.Reporting.Drawing.Unit.Pixel(1D);
            graphAxis3.MinorGridLineStyle.LineColor = System.Drawing.Color.LightGray;
            graphAxis3.MinorGridLineStyle.LineWidth = Telerik.Reporting.Drawing.Unit.Pixel(1D);
            graphAxis3.MinorGridLineStyle.Visible = false;
            graphAxis3.Name = "GraphAxis1";
            numericalScale1.MajorStep = 7D;
            numericalScale1.Maximum = 30D;
            numericalScale1.Minimum = 0D;
            numericalScale1.Reversed = true;
            graphAxis3.Scale = numericalScale1;
            graphAxis3.Title = "InHg";
            //
            // graphAxis1
            //
            graphAxis1.MajorGridLineStyle.LineColor = System.Drawing.Color.LightGray;
            graphAxis1.MajorGridLineStyle.LineWidth = Telerik.Reporting.Drawing.Unit.Pixel(1D);
            graphAxis1.MinorGridLineStyle.LineColor = System.Drawing.Color.LightGray;
            graphAxis1.MinorGridLineStyle.LineWidth = Telerik.Reporting.Drawing.Unit.Pixel(1D);
            graphAxis1.MinorGridLineStyle.Visible = false;
            graphAxis1.Name = "graphAxis1";
            numericalScale2.Minimum = 0D;
            graphAxis1.Scale = numericalScale2;
            graphAxis1.Title = "FlowRate";
            //
            // objectDataSource3
            //
            objectDataSource3.DataMember = "GetCalibrationDatas";
            objectDataSource3.DataSource = typeof(CalibrationReportObjectDataSource);
            objectDataSource3.Name = "objectDataSource3";
            objectDataSource3.Parameters.AddRange(new Telerik.Reporting.ObjectDataSourceParameter[] {
                new Telerik.Reporting.ObjectDataSourceParameter("calibrationId", typeof(int), "= Parameters.CalibrationId.Value")});
            //
            // lineSeries1
            //
            graphGroup3.Groupings.Add(new Telerik.Reporting.Grouping("= Fields.InHgVacuum"));
            graphGroup3.Name = "inHgVacuumGroup";
            lineSeries1.CategoryGroup = graphGroup3;
            lineSeries1.CoordinateSystem = cartesianCoordinateSystem1;
            lineSeries1.DataPointLabelStyle.Visible = false;
            lineSeries1.DataPointStyle.Visible = false;
            lineSeries1.LegendItem.Style.Visible = false;
            lineSeries1.LineStyle.LineWidth = Telerik.Reporting.Drawing.Unit.Pixel(1D);
            lineSeries1.LineType = Telerik.Reporting.LineSeries.LineTypes.Smooth;
            lineSeries1.MarkerMaxSize = Telerik.Reporting.Drawing.Unit.Pixel(50D);
            lineSeries1.MarkerMinSize = Telerik.Reporting.Drawing.Unit.Pixel(5D);
            lineSeries1.MarkerSize = Telerik.Reporting.Drawing.Unit.Pixel(5D);
            lineSeries1.Name = "lineSeries1";
            graphGroup4.Groupings.Add(new Telerik.Reporting.Grouping("= Fields.CalibrationId"));
            graphGroup4.Name = "calibrationIdGroup";
            graphGroup4.Sortings.Add(new Telerik.Reporting.Sorting("= Fields.CalibrationId", Telerik.Reporting.SortDirection.Asc));
            lineSeries1.SeriesGroup = graphGroup4;
            lineSeries1.Size = null;
            lineSeries1.X = "= Fields.InHgVacuum";
            lineSeries1.Y = "= Fields.FlowRate";
            //
            // textBox86
            //
            textBox86.Bindings.Add(new Telerik.Reporting.Binding("Style.Visible", "= IIf(Fields.VerificationDuration > 0, False, True)"));
            textBox86.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0D), Telerik.Reporting.Drawing.Unit.Inch(6.400000095367432D));
            textBox86.Name = "textBox86";
            textBox86.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.2000000476837158D), Telerik.Reporting.Drawing.Unit.Inch(0.19999974966049194D));
            textBox86.Style.Font.Bold = true;
            textBox86.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(11D);
            textBox86.Value = "No Chart Data";
            //
            // table7
            //
            table7.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(1.085131287574768D)));
            table7.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(1.0484813451766968D)));
            table7.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(1.184080958366394D)));
            table7.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(1.1145832538604736D)));
            table7.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Inch(0.2500000298023224D)));
            table7.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Inch(0.25D)));
            table7.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Inch(0.2500000298023224D)));
            table7.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Inch(0.2500000298023224D)));
            table7.Body.SetCellContent(0, 0, textBox66);
            table7.Body.SetCellContent(0, 1, textBox67);
            table7.Body.SetCellContent(0, 2, textBox68);
            table7.Body.SetCellContent(0, 3, textBox70);
            table7.Body.SetCellContent(1, 0, textBox71);
            table7.Body.SetCellContent(1, 1, textBox72);
            table7.Body.SetCellContent(1, 2, textBox73);
            table7.Body.SetCellContent(1, 3, textBox74);
            table7.Body.SetCellContent(2, 0, textBox92);
            table7.Body.SetCellContent(2, 1, textBox93);
            table7.Body.SetCellContent(2, 2, textBox42);
            table7.Body.SetCellContent(2, 3, textBox85);
            table7.Body.SetCellContent(3, 3, textBox75);
            table7.Body.SetCellContent(3, 0, textBox87);
            table7.Body.SetCellContent(3, 2, textBox88);
            table7.Body.SetCellContent(3, 1, textBox89);
            tableGroup61.Name = "group2";
            tableGroup62.Name = "tableGroup9";
            tableGroup60.ChildGroups.Add(tableGroup61);
            tableGroup60.ChildGroups.Add(tableGroup62);
            tableGroup60.Name = "tableGroup8";
            tableGroup60.ReportItem = textBox76;
            tableGroup64.Name = "group23";
            tableGroup63.ChildGroups.Add(tableGroup64);
            tableGroup63.Name = "group22";
            tableGroup63.ReportItem = textBox77;
            tableGroup66.Name = "group27";
            tableGroup65.ChildGroups.Add(tableGroup66);
            tableGroup65.Name = "group26";
            tableGroup65.ReportItem = textBox78;
            table7.ColumnGroups.Add(tableGroup60);
            table7.ColumnGroups.Add(tableGroup63);
            table7.ColumnGroups.Add(tableGroup65);
            table7.DataSource = objectDataSource1;
            table7.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
                textBox66,
                textBox67,
                textBox68,
                textBox70,
                textBox71,
                textBox72,
                textBox73,
                textBox74,
                textBox92,
                textBox93,
                textBox42,
                textBox85,
                textBox87,
                textBox89,
                textBox88,
                textBox75,
                textBox76,
                textBox77,
                textBox78});
            table7.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0D), Telerik.Reporting.Drawing.Unit.Inch(4.90000057220459D));
            table7.Name = "table7";
            tableGroup68.Name = "group20";
            tableGroup69.Name = "group21";
            tableGroup70.Name = "group36";
            tableGroup71.Name = "group37";
            tableGroup67.ChildGroups.Add(tableGroup68);
            tableGroup67.ChildGroups.Add(tableGroup69);
            tableGroup67.ChildGroups.Add(tableGroup70);
            tableGroup67.ChildGroups.Add(tableGroup71);
            tableGroup67.Groupings.Add(new Telerik.Reporting.Grouping(null));
            tableGroup67.Name = "detailTableGroup4";
            table7.RowGroups.Add(tableGroup67);
            table7.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(4.432276725769043D), Telerik.Reporting.Drawing.Unit.Inch(1.2500001192092896D));
            //
            // textBox66
            //
            textBox66.Name = "textBox66";
            textBox66.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.0851308107376099D), Telerik.Reporting.Drawing.Unit.Inch(0.2500000298023224D));
            textBox66.Style.BackgroundColor = System.Drawing.Color.WhiteSmoke;
            textBox66.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dashed;
            textBox66.Style.Font.Bold = true;
            textBox66.Value = "Start Time";
            //
            // textBox67
            //
            textBox67.Name = "textBox67";
            textBox67.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.0484814643859863D), Telerik.Reporting.Drawing.Unit.Inch(0.2500000298023224D));
            textBox67.Style.BackgroundColor = System.Drawing.Color.WhiteSmoke;
            textBox67.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dashed;
            textBox67.Style.Font.Bold = true;
            textBox67.Value = "Stop Time";
            //
            // textBox68
            //
            textBox68.Name = "textBox68";
            textBox68.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.184080958366394D), Telerik.Reporting.Drawing.Unit.Inch(0.2500000298023224D));
            textBox68.Style.BackgroundColor = System.Drawing.Color.WhiteSmoke;
            textBox68.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dashed;
            textBox68.Style.Font.Bold = true;
            textBox68.StyleName = "";
            textBox68.Value = "Duration";
            //
            // textBox70
            //
            textBox70.Name = "textBox70";
            textBox70.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.1145834922790527D), Telerik.Reporting.Drawing.Unit.Inch(0.2500000298023224D));
            textBox70.Style.BackgroundColor = System.Drawing.Color.WhiteSmoke;
            textBox70.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dashed;
            textBox70.Style.Font.Bold = true;
            textBox70.StyleName = "";
            textBox70.Value = "Avg. Flow Rate";
            //
            // textBox71
            //
            textBox71.Format = "{0:T}";
            textBox71.Name = "textBox71";
            textBox71.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.0851308107376099D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            textBox71.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dashed;
            textBox71.StyleName = "";
            textBox71.Value = "= Fields.VerificationStartTime";
            //
            // textBox72
            //
            textBox72.Format = "{0:T}";
            textBox72.Name = "textBox72";
            textBox72.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.0484814643859863D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            textBox72.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dashed;
            textBox72.StyleName = "";
            textBox72.Value = "= Fields.VerificationStopTime";
            //
            // textBox73
            //
            textBox73.Name = "textBox73";
            textBox73.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.184080958366394D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            textBox73.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dashed;
            textBox73.StyleName = "";
            textBox73.Value = "= Floor(Fields.VerificationDuration / 60) + \" min \" + Round(Fields.VerificationDuration Mod 60) + \" sec\"";
            //
            // textBox74
            //
            textBox74.Name = "textBox74";
            textBox74.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.1145834922790527D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            textBox74.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dashed;
            textBox74.StyleName = "";
            textBox74.Value = "= Fields.AverageFlowRate + \" cc/min\"";
            //
            // textBox92
            //
            textBox92.Name = "textBox92";
            textBox92.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.0851308107376099D), Telerik.Reporting.Drawing.Unit.Inch(0.2500000298023224D));
            textBox92.Style.BackgroundColor = System.Drawing.Color.WhiteSmoke;
            textBox92.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dashed;
            textBox92.Style.Font.Bold = true;
            textBox92.StyleName = "";
            textBox92.Value = "Drop Off Point";
            //
            // textBox93
            //
            textBox93.Name = "textBox93";
            textBox93.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.0484814643859863D), Telerik.Reporting.Drawing.Unit.Inch(0.2500000298023224D));
            textBox93.Style.BackgroundColor = System.Drawing.Color.WhiteSmoke;
            textBox93.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dashed;
            textBox93.Style.Font.Bold = true;
            textBox93.StyleName = "";
            textBox93.Value = "Drop Off Detail";
            //
            // textBox42
            //
            textBox42.Name = "textBox42";
            textBox42.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.184080958366394D), Telerik.Reporting.Drawing.Unit.Inch(0.2500000298023224D));
            textBox42.Style.BackgroundColor = System.Drawing.Color.WhiteSmoke;
            textBox42.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dashed;
            textBox42.Style.Font.Bold = true;
            textBox42.StyleName = "";
            textBox42.Value = "Restrictor";
            //
            // textBox85
            //
            textBox85.Name = "textBox85";
            textBox85.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.1145834922790527D), Telerik.Reporting.Drawing.Unit.Inch(0.2500000298023224D));
            textBox85.Style.BackgroundColor = System.Drawing.Color.WhiteSmoke;
            textBox85.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dashed;
            textBox85.Style.Font.Bold = true;
            textBox85.StyleName = "";
            //
            // textBox75
            //
            textBox75.Name = "textBox75";
            textBox75.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.1145834922790527D), Telerik.Reporting.Drawing.Unit.Inch(0.2500000298023224D));
            textBox75.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dashed;
            textBox75.StyleName = "";
            //
            // textBox87
            //
            textBox87.Name = "textBox87";
            textBox87.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.0851308107376099D), Telerik.Reporting.Drawing.Unit.Inch(0.2500000298023224D));
            textBox87.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dashed;
            textBox87.StyleName = "";
            textBox87.Value = "= Fields.DecayDropOff + \" inHg\"";
            //
            // textBox88
            //
            textBox88.Name = "textBox88";
            textBox88.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.184080958366394D), Telerik.Reporting.Drawing.Unit.Inch(0.2500000298023224D));
            textBox88.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dashed;
            textBox88.StyleName = "";
            textBox88.Value = "= Fields.ClassifiedRestrictor";
            //
            // textBox89
            //
            textBox89.Name = "textBox89";
            textBox89.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.0484814643859863D), Telerik.Reporting.Drawing.Unit.Inch(0.2500000298023224D));
            textBox89.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dashed;
            textBox89.StyleName = "";
            textBox89.Value = "= Fields.DecayFailReason";
            //
            // textBox1
            //
            textBox1.Name = "ReportNameTextBox";
            textBox1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(4.572000026702881D), Telerik.Reporting.Drawing.Unit.Cm(0.7620000839233398D));
            textBox1.Style.Font.Bold = true;
            textBox1.Style.Font.Name = "Segoe UI";
            textBox1.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(14D);
            textBox1.Value = "Calibration Report";
            //
            // pageHeaderSection1
            //
            pageHeaderSection1.Height = Telerik.Reporting.Drawing.Unit.Inch(0.30000004172325134D);
            pageHeaderSection1.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
                textBox1});
            pageHeaderSection1.Name = "pageHeaderSection1";
            //
            // textBox2
            //
            textBox2.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(5.000000476837158D), Telerik.Reporting.Drawing.Unit.Inch(2.796113278691337E-07D));
            textBox2.Name = "ReportPageNumberTextBox";
            textBox2.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(3.555999755859375D), Telerik.Reporting.Drawing.Unit.Cm(0.7599999904632568D));
            textBox2.Style.Font.Name = "Segoe UI";
            textBox2.Value = "Page: {PageNumber}";
            //
            // pageFooterSection1
            //
            pageFooterSection1.Height = Telerik.Reporting.Drawing.Unit.Inch(0.30000001192092896D);
            pageFooterSection1.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
                textBox2});
            pageFooterSection1.Name = "pageFooterSection1";
            //
            // CalibrationReport
            //
            this.DataSource = objectDataSource1;
            this.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
                detailSection1,
                pageHeaderSection1,
                pageFooterSection1});
            this.Name = "CalibrationReport";
            this.PageSettings.Margins = new Telerik.Reporting.Drawing.MarginsU(Telerik.Reporting.Drawing.Unit.Inch(0.5D), Telerik.Reporting.Drawing.Unit.Inch(0.5D), Telerik.Reporting.Drawing.Unit.Inch(0.5D), Telerik.Reporting.Drawing.Unit.Inch(0.5D));
            this.PageSettings.PaperKind = System.Drawing.Printing.PaperKind.Letter;
            reportParameter1.Name = "CalibrationId";
            reportParameter1.Text = "CalibrationId";
            reportParameter1.Type = Telerik.Reporting.ReportParameterType.Integer;
            reportParameter1.Value = "2";
            reportParameter2.Name = "SerialNumber";
            this.ReportParameters.Add(reportParameter1);
            this.ReportParameters.Add(reportParameter2);
            styleRule1.Selectors.AddRange(new Telerik.Reporting.Drawing.ISelector[] {
                new Telerik.Reporting.Drawing.TypeSelector(typeof(Telerik.Reporting.TextItemBase)),
                new Telerik.Reporting.Drawing.TypeSelector(typeof(Telerik.Reporting.HtmlTextBox))});
            styleRule1.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Point(2D);
            styleRule1.Style.Padding.Right = Telerik.Reporting.Drawing.Unit.Point(2D);
            this.StyleSheet.AddRange(new Telerik.Reporting.Drawing.StyleRule[] {
                styleRule1});
            this.Width = Telerik.Reporting.Drawing.Unit.Inch(6.499960422515869D);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
    }
}
