namespace App.Charting
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    /// <summary>
    /// An object of a chart the user picks with the mouse: a drawing tool or a drawn series. A new drawing tool is
    /// placed with the mouse (IsCreating until all its points are set); a placed one is selected and dragged.
    /// </summary>
    internal interface IInteractiveWidget
    {
        string Caption { get; }
        bool Selected { get; set; }
        bool IsCreating { get; }
        System.ICloneable Settings { get; set; }
        bool HitTest(System.Drawing.Point point);
        bool OnMouseDown(System.Windows.Forms.MouseEventArgs e);
        void OnMouseMove(System.Windows.Forms.MouseEventArgs e);
        void OnMouseUp(System.Windows.Forms.MouseEventArgs e);
    }
}
