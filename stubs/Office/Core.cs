// Stand-in for the Office shared library's enums (Microsoft.Office.Core) that the add-in's code names.
namespace Microsoft.Office.Core
{
    public enum MsoShapeType
    {
        msoShapeTypeMixed = -2, msoAutoShape = 1, msoCallout = 2, msoChart = 3, msoComment = 4, msoFreeform = 5,
        msoGroup = 6, msoEmbeddedOLEObject = 7, msoFormControl = 8, msoLine = 9, msoLinkedOLEObject = 10,
        msoLinkedPicture = 11, msoOLEControlObject = 12, msoPicture = 13, msoPlaceholder = 14, msoTextEffect = 15,
        msoMedia = 16, msoTextBox = 17, msoScriptAnchor = 18, msoTable = 19, msoCanvas = 20, msoDiagram = 21,
        msoInk = 22, msoInkComment = 23, msoSmartArt = 24
    }

    public enum MsoAutoShapeType
    {
        msoShapeMixed = -2, msoShapeNotPrimitive = 138, msoShapeRectangle = 1, msoShapeParallelogram = 2,
        msoShapeTrapezoid = 3, msoShapeDiamond = 4, msoShapeRoundedRectangle = 5, msoShapeOctagon = 6,
        msoShapeIsoscelesTriangle = 7, msoShapeRightTriangle = 8, msoShapeOval = 9
    }

    public enum MsoTextOrientation { msoTextOrientationHorizontal = 1, msoTextOrientationVertical = 5 }

    /// <summary>
    /// Holds only two of Office's MsoTriState values; Office also defines msoCTrue,
    /// msoTriStateToggle and msoTriStateMixed.
    /// </summary>
    public enum MsoTriState { msoTrue = -1, msoFalse = 0 }
}
