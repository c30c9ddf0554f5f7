// Stand-ins for the native ActiveX controls, which do not exist on this machine: plain classes
// that implement the ControlsLib interfaces and keep what they are given. They draw nothing and
// send no events; a caller sends events through the wrapper's multicaster.
using System.Collections.Generic;
using System.Drawing;

namespace ControlsLib
{
    public class EffectClass : IEffect
    {
        public readonly List<string> Chain = new List<string>();
        public short Selection { get; set; }
        public void AddEffect(string bstrName) { Chain.Add(bstrName); }
        public void ResetChain() { Chain.Clear(); Selection = 0; }
    }

    public class FreeCurveEditClass : IFreeCurveEdit
    {
        private readonly List<PointF> points = new List<PointF>();
        public bool ShowBkgCircle { get; set; }
        public bool SmoothCurve { get; set; }
        public stdole.IPictureDisp Picture { get; set; }
        public void ResetCurve() { points.Clear(); }
        public short GetNumberOfPoints() { return (short)points.Count; }
        public void GetPoint(short nPoint, out float fX, out float fY) { fX = points[nPoint].X; fY = points[nPoint].Y; }
        public void AddPoint(float fX, float fY) { points.Add(new PointF(fX, fY)); }
        public void RemoveAllPoints() { points.Clear(); }
    }

    public class AxisClass : IAxis
    {
        public stdole.IFontDisp Font { get; set; }
        public uint ForeColor { get; set; }
        public uint BackColor { get; set; }
        public bool Transparent { get; set; }
        public bool MirrorAxis { get; set; }
        public string Label { get; set; }
        public int OffsetBegin { get; set; }
        public int OffsetEnd { get; set; }
        public int BeginValue { get; set; }
        public int EndValue { get; set; }
        public bool HideBeginValue { get; set; }
        public bool HideEndValue { get; set; }
        public bool dBScale { get; set; }
        public bool AllowScaleSwitch { get; set; }
        public void SetRange(int nBegin, int nEnd) { BeginValue = nBegin; EndValue = nEnd; }
    }

    public class CurveEditClass : ICurveEdit
    {
        public class Curve
        {
            public readonly List<PointF> Points = new List<PointF>();
            public uint Color;
            public bool Static;
        }

        public readonly List<Curve> Curves = new List<Curve>();
        private readonly List<PointF> masterPoints = new List<PointF>();
        public short HorizontalLines { get; set; }
        public short VerticalLines { get; set; }
        public bool Master { get; set; }

        /// <summary>Adds an empty curve and hands back the number of curves.</summary>
        public void AddCurve(ref short nCurveCount) { Curves.Add(new Curve()); nCurveCount = (short)Curves.Count; }

        /// <summary>Keeps the curve's points ordered by x.</summary>
        public void AddPoint(float fX, float fY, short nCurve)
        {
            List<PointF> points = Curves[nCurve].Points;
            int i = points.FindIndex(p => p.X > fX);
            points.Insert(i < 0 ? points.Count : i, new PointF(fX, fY));
        }

        public void DeleteCurve(short nCurve) { Curves.RemoveAt(nCurve); }

        /// <summary>Linear between the neighbouring points; flat beyond the first and the last.</summary>
        public void EvaluateAt(float fX, short nCurve, out float fResult)
        {
            List<PointF> points = Curves[nCurve].Points;
            fResult = 0;
            if (points.Count == 0) return;
            if (fX <= points[0].X) { fResult = points[0].Y; return; }
            for (int i = 1; i < points.Count; i++)
            {
                if (fX <= points[i].X)
                {
                    PointF a = points[i - 1], b = points[i];
                    fResult = a.Y + (b.Y - a.Y) * (fX - a.X) / (b.X - a.X);
                    return;
                }
            }
            fResult = points[points.Count - 1].Y;
        }

        public short GetNumberOfCurves() { return (short)Curves.Count; }
        public short GetNumberOfPoints(short nCurve) { return (short)Curves[nCurve].Points.Count; }
        public void GetPoint(short nIndex, out float fX, out float fY, short nCurve) { PointF p = Curves[nCurve].Points[nIndex]; fX = p.X; fY = p.Y; }
        public void Reset(short nCurve) { Curves[nCurve].Points.Clear(); }
        public void SetCurveColor(uint colorCurve, short nCurve) { Curves[nCurve].Color = colorCurve; }
        public void SetStaticState(bool bStatic, short nCurve) { Curves[nCurve].Static = bStatic; }
        public void AddMasterPoint(float fX, float fY) { masterPoints.Add(new PointF(fX, fY)); }
        public void GetNumberOfMasterPoints(out short nNumberOfPoints) { nNumberOfPoints = (short)masterPoints.Count; }
        public void GetMasterPoint(short nIndex, out float fX, out float fY) { fX = masterPoints[nIndex].X; fY = masterPoints[nIndex].Y; }
        public void MoveMasterPoint(short nIndex, float fX, float fY) { masterPoints[nIndex] = new PointF(fX, fY); }
    }

    public class DropSelectClass : IDropSelect
    {
        public readonly List<string> Options = new List<string>();
        public readonly List<bool> Checks = new List<bool>();
        public short EnabledOptions;
        public string Title { get; set; }
        public string StringForActiveSelection { get; set; }
        public string StringForInactiveSelection { get; set; }
        public void SetOptionCheck(short nPosition, bool bStatus) { Checks[nPosition] = bStatus; }
        public void AddOption(string bstrLabel) { Options.Add(bstrLabel); Checks.Add(false); }
        public void RemoveLastOption() { Options.RemoveAt(Options.Count - 1); Checks.RemoveAt(Checks.Count - 1); }
        public void NumberOfEnabledOptions(short nNumEnabOptions) { EnabledOptions = nNumEnabOptions; }
    }

    /// <summary>Every transport and edit button: it keeps its enabled and pressed state.</summary>
    public class ButtonClass : IPlaySectionButton, IPlayAllButton, IPlayLoopedButton, IStopButton, IRecordButton, IUndoButton,
        IRedoButton, IPauseButton, IDeleteButton, IBrowseButton, ISaveButton
    {
        public bool Enabled = true;
        public bool Pressed { get; set; }
        public void Enable() { Enabled = true; }
        public void Disable() { Enabled = false; }
    }

    public class CubeClass : ICube { }
}
