/*
 * An interactive MicroStation primitive command that lets the user place one text string with the
 * mouse. Start turns on dynamics. Each Dynamics call rebuilds a temporary text element at the
 * cursor, and DataPoint adds the latest of those elements to the active model. Reset returns
 * MicroStation to its default command and raises the owning manager's CadReset event.
 */
using MicroStationDGN;

namespace Bradavex.IM.LongProf.CadLib
{
    public class PlaceTextCommand : IPrimitiveCommandEvents
    {
        private UStatManager manager;
        private Application app;
        /// <summary>
        /// Holds only the most recent element from Dynamics. DataPoint adds whichever element this
        /// field holds at click time.
        /// </summary>
        private TextElement textElement;
        private string text;

        public PlaceTextCommand(UStatManager manager)
        {
            this.manager = manager;
            // Captured once here, so the manager must already hold its application object, set by
            // GetCadState or OpenDesignFile, before the command is built.
            app = manager.Ustat;
        }

        public string Text
        {
            get { return text; }
            set { text = value; }
        }

        public void Cleanup()
        { }

        /// <summary>
        /// Adds the element created by the last Dynamics call; a click before any cursor move
        /// builds it at the clicked point first.
        /// </summary>
        public void DataPoint(ref Point3d Point, View View)
        {
            if (textElement == null)
                Dynamics(ref Point, View, MsdDrawingMode.msdDrawingModeTemporary);
            app.ActiveModelReference.AddElement(textElement);
            textElement.Redraw(MsdDrawingMode.msdDrawingModeNormal);
        }

        public void Dynamics(ref Point3d Point, View View, MsdDrawingMode DrawMode)
        {
            Matrix3d matrix = app.Matrix3dIdentity();
            // A new element is built on every call from the current Text value with identity
            // rotation. Earlier temporary elements are simply dropped from the field.
            textElement = app.CreateTextElement1(null, text, ref Point, ref matrix);
            textElement.Redraw(DrawMode);
        }

        public void Keyin(string Keyin)
        {
        }

        public void Reset()
        {
            // Leaves this command before notifying listeners through the manager's CadReset event.
            app.CommandState.StartDefaultCommand();
            manager.OnCadReset();
        }

        public void Start()
        {
            app.CommandState.StartDynamics();
        }
    }
}
