// Stand-in for the interop assembly of the native ControlsLib type library, which cannot be had
// here: one interface per control and one event interface per control, with only the members
// that the AxControlsLib wrappers and their multicasters use.
namespace ControlsLib
{
    public interface IEffect
    {
        short Selection { get; set; }
        void AddEffect(string bstrName);
        void ResetChain();
    }

    public interface _IEffectEvents
    {
        void ContextMenu(short niSelection);
        void SelectionChanged(short niSelection);
        void OrderChanged(short nFrom, short nTo);
    }

    public interface IFreeCurveEdit
    {
        bool ShowBkgCircle { get; set; }
        bool SmoothCurve { get; set; }
        stdole.IPictureDisp Picture { get; set; }
        void ResetCurve();
        short GetNumberOfPoints();
        void GetPoint(short nPoint, out float fX, out float fY);
        void AddPoint(float fX, float fY);
        void RemoveAllPoints();
    }

    public interface _IFreeCurveEditEvents
    {
        void CurveChanged();
    }

    public interface IAxis
    {
        stdole.IFontDisp Font { get; set; }
        uint ForeColor { get; set; }
        uint BackColor { get; set; }
        bool Transparent { get; set; }
        bool MirrorAxis { get; set; }
        string Label { get; set; }
        int OffsetBegin { get; set; }
        int OffsetEnd { get; set; }
        int BeginValue { get; set; }
        int EndValue { get; set; }
        bool HideBeginValue { get; set; }
        bool HideEndValue { get; set; }
        bool dBScale { get; set; }
        bool AllowScaleSwitch { get; set; }
        void SetRange(int nBegin, int nEnd);
    }

    public interface _IAxisEvents
    {
        void ScaleSwitched();
    }

    public interface ICurveEdit
    {
        short HorizontalLines { get; set; }
        short VerticalLines { get; set; }
        bool Master { get; set; }
        void AddCurve(ref short nCurveCount);
        void AddPoint(float fX, float fY, short nCurve);
        void DeleteCurve(short nCurve);
        void EvaluateAt(float fX, short nCurve, out float fResult);
        short GetNumberOfCurves();
        short GetNumberOfPoints(short nCurve);
        void GetPoint(short nIndex, out float fX, out float fY, short nCurve);
        void Reset(short nCurve);
        void SetCurveColor(uint colorCurve, short nCurve);
        void SetStaticState(bool bStatic, short nCurve);
        void AddMasterPoint(float fX, float fY);
        void GetNumberOfMasterPoints(out short nNumberOfPoints);
        void GetMasterPoint(short nIndex, out float fX, out float fY);
        void MoveMasterPoint(short nIndex, float fX, float fY);
    }

    public interface _ICurveEditEvents
    {
        void CaptureReleased();
        void CurveChanged();
        void MasterPointChanged(short nMasterPoint);
    }

    public interface IDropSelect
    {
        string Title { get; set; }
        string StringForActiveSelection { get; set; }
        string StringForInactiveSelection { get; set; }
        void SetOptionCheck(short nPosition, bool bStatus);
        void AddOption(string bstrLabel);
        void RemoveLastOption();
        void NumberOfEnabledOptions(short nNumEnabOptions);
    }

    public interface _IDropSelectEvents
    {
        void SelectionChanged(short nPosition, bool bStatus);
    }

    /// <summary>Enable and Disable of the transport and edit buttons.</summary>
    public interface IButton
    {
        void Enable();
        void Disable();
    }

    public interface IPressedButton : IButton
    {
        bool Pressed { get; set; }
    }

    public interface IPlaySectionButton : IButton { }
    public interface IPlayAllButton : IButton { }
    public interface IPlayLoopedButton : IPressedButton { }
    public interface IStopButton : IButton { }
    public interface IRecordButton : IPressedButton { }
    public interface IUndoButton : IButton { }
    public interface IRedoButton { }
    public interface IPauseButton { }
    public interface IDeleteButton { }
    public interface IBrowseButton { }
    public interface ISaveButton { }
    public interface ICube { }

    public interface _IPlaySectionButtonEvents { void ButtonPressed(); }
    public interface _IPlayAllButtonEvents { void ButtonPressed(); }
    public interface _IPlayLoopedButtonEvents { void ButtonPressed(); }
    public interface _IStopButtonEvents { void ButtonPressed(); }
    public interface _IRecordButtonEvents { void ButtonPressed(); }
    public interface _IUndoButtonEvents { void ButtonPressed(); }
    public interface _IRedoButtonEvents { void ButtonPressed(); }
    public interface _IPauseButtonEvents { void ButtonPressed(); }
    public interface _IDeleteButtonEvents { void ButtonPressed(); }
    public interface _IBrowseButtonEvents { void ButtonPressed(); }
    public interface _ISaveButtonEvents { void ButtonPressed(); }

    public interface _ICubeEvents
    {
        void DimensionsChanged(float fWidth, float fDepth, float fHeight);
    }
}
