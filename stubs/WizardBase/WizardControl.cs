// Stand-in for the outside WizardBase library, written from how this project's forms call it:
// the wizard control itself, its step collection, and the click events with their arguments.
// The control shows one step at a time above a button bar holding Help (left) and
// Back, Next / Finish and Cancel (right). Next and Back raise their event first, while
// CurrentStepIndex is still the step being left, and then move one step unless the Next
// handler set args.Cancel (or the handler moved the wizard or closed the form itself).
// On the last step the Finish button takes Next's place and raises FinishButtonClick.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace WizardBase
{
    public delegate void WizardClickEventHandler(WizardControl sender, WizardClickEventArgs args);

    public delegate void WizardNextButtonClickEventHandler(WizardControl sender, WizardNextButtonClickEventArgs args);

    /// <summary>Arguments of WizardControl.BackButtonClick.</summary>
    public class WizardClickEventArgs : EventArgs
    {
    }

    /// <summary>Arguments of WizardControl.NextButtonClick; set Cancel to stay on the current step.</summary>
    public class WizardNextButtonClickEventArgs : EventArgs
    {
        public bool Cancel { get; set; }
    }

    /// <summary>The ordered steps of a WizardControl; adding or removing a step updates the control.</summary>
    public class WizardStepCollection : Collection<WizardStep>
    {
        private readonly WizardControl owner;

        internal WizardStepCollection(WizardControl owner)
        {
            this.owner = owner;
        }

        public void AddRange(WizardStep[] steps)
        {
            foreach (WizardStep step in steps) Add(step);
        }

        protected override void InsertItem(int index, WizardStep item)
        {
            if (item == null) throw new ArgumentNullException("item");
            base.InsertItem(index, item);
            owner.StepInserted(index, item);
        }

        protected override void RemoveItem(int index)
        {
            WizardStep item = this[index];
            base.RemoveItem(index);
            owner.StepRemoved(index, item);
        }

        protected override void SetItem(int index, WizardStep item)
        {
            RemoveItem(index);
            InsertItem(index, item);
        }

        protected override void ClearItems()
        {
            while (Count > 0) RemoveItem(Count - 1);
        }
    }

    /// <summary>A wizard: steps shown one at a time with Back, Next/Finish, Cancel and Help buttons.</summary>
    [ToolboxItem(true)]
    public class WizardControl : UserControl
    {
        private const int BarHeight = 42;

        private readonly WizardStepCollection steps;
        private readonly Panel stepHost = new Panel();
        private readonly Panel buttonBar = new Panel();
        private readonly Button backButton = new Button();
        private readonly Button nextButton = new Button();
        private readonly Button finishButton = new Button();
        private readonly Button cancelButton = new Button();
        private readonly Button helpButton = new Button();
        private int currentIndex = -1;
        private bool nextVisible = true;

        public WizardControl()
        {
            steps = new WizardStepCollection(this);

            stepHost.Dock = DockStyle.Fill;
            buttonBar.Dock = DockStyle.Bottom;
            buttonBar.Height = BarHeight;

            Label rule = new Label();
            rule.BorderStyle = BorderStyle.Fixed3D;
            rule.Dock = DockStyle.Top;
            rule.Height = 2;
            buttonBar.Controls.Add(rule);

            SetUpButton(backButton, "< Back", delegate { OnBackClick(); });
            SetUpButton(nextButton, "Next >", delegate { OnNextClick(); });
            SetUpButton(finishButton, "Finish", delegate { OnFinishButtonClick(EventArgs.Empty); });
            SetUpButton(cancelButton, "Cancel", delegate { OnCancelButtonClick(EventArgs.Empty); });
            SetUpButton(helpButton, "Help", delegate { OnHelpButtonClick(EventArgs.Empty); });
            finishButton.Visible = false;
            buttonBar.Resize += delegate { LayoutButtons(); };

            Controls.Add(stepHost);
            Controls.Add(buttonBar);
            stepHost.BringToFront();   // the fill panel docks last, so it gets the space above the bar
            Size = new Size(500, 360);
            UpdateButtons();
        }

        private void SetUpButton(Button button, string text, EventHandler click)
        {
            button.Text = text;
            button.UseVisualStyleBackColor = true;
            button.Click += click;
            button.TextChanged += delegate { LayoutButtons(); };
            buttonBar.Controls.Add(button);
        }

        #region Events

        /// <summary>Raised before moving back; sender.CurrentStepIndex is still the step being left.</summary>
        public event WizardClickEventHandler BackButtonClick;

        /// <summary>Raised before moving on; set args.Cancel to stay. sender.CurrentStepIndex is still the step being left.</summary>
        public event WizardNextButtonClickEventHandler NextButtonClick;

        /// <summary>Raised by the Finish button, shown in Next's place on the last step.</summary>
        public event EventHandler FinishButtonClick;

        public event EventHandler CancelButtonClick;

        public event EventHandler HelpButtonClick;

        protected virtual void OnFinishButtonClick(EventArgs e)
        {
            EventHandler handler = FinishButtonClick;
            if (handler != null) handler(this, e);
        }

        protected virtual void OnCancelButtonClick(EventArgs e)
        {
            EventHandler handler = CancelButtonClick;
            if (handler != null) handler(this, e);
        }

        protected virtual void OnHelpButtonClick(EventArgs e)
        {
            EventHandler handler = HelpButtonClick;
            if (handler != null) handler(this, e);
        }

        #endregion

        #region Steps

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public WizardStepCollection WizardSteps
        {
            get { return steps; }
        }

        /// <summary>Index of the shown step in WizardSteps (-1 while there are none); setting it shows that step.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int CurrentStepIndex
        {
            get { return currentIndex; }
            set
            {
                if (value < 0 || value >= steps.Count)
                    throw new ArgumentOutOfRangeException("value", value, "No wizard step has this index.");
                currentIndex = value;
                ShowCurrentStep();
            }
        }

        internal void StepInserted(int index, WizardStep step)
        {
            step.Dock = DockStyle.Fill;
            step.Visible = false;
            stepHost.Controls.Add(step);
            if (currentIndex < 0) currentIndex = 0;
            else if (index <= currentIndex) currentIndex++;
            ShowCurrentStep();
        }

        internal void StepRemoved(int index, WizardStep step)
        {
            stepHost.Controls.Remove(step);
            if (steps.Count == 0) currentIndex = -1;
            else if (index < currentIndex || currentIndex >= steps.Count) currentIndex--;
            ShowCurrentStep();
        }

        private void ShowCurrentStep()
        {
            for (int i = 0; i < steps.Count; i++)
            {
                if (i == currentIndex)
                {
                    steps[i].Visible = true;
                    steps[i].BringToFront();
                }
                else
                {
                    steps[i].Visible = false;
                }
            }
            backButton.Enabled = currentIndex > 0;
            UpdateButtons();
        }

        private bool OnLastStep
        {
            get { return currentIndex >= 0 && currentIndex == steps.Count - 1; }
        }

        private void OnNextClick()
        {
            int from = currentIndex;
            if (from < 0) return;
            WizardNextButtonClickEventArgs args = new WizardNextButtonClickEventArgs();
            WizardNextButtonClickEventHandler handler = NextButtonClick;
            if (handler != null) handler(this, args);
            // A handler may have cancelled, closed the form, or moved the wizard itself.
            if (args.Cancel || IsDisposed || Disposing || currentIndex != from) return;
            if (from < steps.Count - 1) CurrentStepIndex = from + 1;
        }

        private void OnBackClick()
        {
            int from = currentIndex;
            if (from < 0) return;
            WizardClickEventHandler handler = BackButtonClick;
            if (handler != null) handler(this, new WizardClickEventArgs());
            if (IsDisposed || Disposing || currentIndex != from) return;
            if (from > 0) CurrentStepIndex = from - 1;
        }

        #endregion

        #region Button properties

        [DefaultValue("< Back")]
        public string BackButtonText { get { return backButton.Text; } set { backButton.Text = value; } }

        [DefaultValue("Next >")]
        public string NextButtonText { get { return nextButton.Text; } set { nextButton.Text = value; } }

        [DefaultValue("Finish")]
        public string FinishButtonText { get { return finishButton.Text; } set { finishButton.Text = value; } }

        [DefaultValue("Cancel")]
        public string CancelButtonText { get { return cancelButton.Text; } set { cancelButton.Text = value; } }

        [DefaultValue("Help")]
        public string HelpButtonText { get { return helpButton.Text; } set { helpButton.Text = value; } }

        /// <summary>Back is enabled on every step but the first whenever the step changes; setting this overrides that until the next change.</summary>
        public bool BackButtonEnabled { get { return backButton.Enabled; } set { backButton.Enabled = value; } }

        [DefaultValue(true)]
        public bool NextButtonEnabled { get { return nextButton.Enabled; } set { nextButton.Enabled = value; } }

        [DefaultValue(true)]
        public bool CancelButtonEnabled { get { return cancelButton.Enabled; } set { cancelButton.Enabled = value; } }

        [DefaultValue(true)]
        public bool HelpButtonEnabled { get { return helpButton.Enabled; } set { helpButton.Enabled = value; } }

        // Visible flags are kept separately because Control.Visible reads false while the form is not shown.
        private bool backVisible = true;
        private bool cancelVisible = true;
        private bool helpVisible = true;

        [DefaultValue(true)]
        public bool BackButtonVisible { get { return backVisible; } set { backVisible = value; UpdateButtons(); } }

        /// <summary>Whether Next is shown on the steps before the last one (the last step shows Finish instead).</summary>
        [DefaultValue(true)]
        public bool NextButtonVisible { get { return nextVisible; } set { nextVisible = value; UpdateButtons(); } }

        [DefaultValue(true)]
        public bool CancelButtonVisible { get { return cancelVisible; } set { cancelVisible = value; UpdateButtons(); } }

        [DefaultValue(true)]
        public bool HelpButtonVisible { get { return helpVisible; } set { helpVisible = value; UpdateButtons(); } }

        #endregion

        #region Button bar

        private void UpdateButtons()
        {
            bool last = OnLastStep;
            backButton.Visible = backVisible;
            nextButton.Visible = nextVisible && !last;
            finishButton.Visible = last;
            cancelButton.Visible = cancelVisible;
            helpButton.Visible = helpVisible;
            LayoutButtons();
        }

        private void LayoutButtons()
        {
            const int margin = 10;
            int top = 2 + (BarHeight - 2 - 23) / 2;
            int right = buttonBar.ClientSize.Width - margin;

            // Right to left: Cancel, then Next or Finish in the same place, then Back.
            if (cancelVisible) right = PlaceLeftOf(cancelButton, right, top) - margin;
            if (OnLastStep) right = PlaceLeftOf(finishButton, right, top) - 6;
            else if (nextVisible) right = PlaceLeftOf(nextButton, right, top) - 6;
            if (backVisible) PlaceLeftOf(backButton, right, top);

            helpButton.Size = ButtonSize(helpButton);
            helpButton.Location = new Point(margin, top);
        }

        private static int PlaceLeftOf(Button button, int right, int top)
        {
            button.Size = ButtonSize(button);
            button.Location = new Point(right - button.Width, top);
            return button.Left;
        }

        private static Size ButtonSize(Button button)
        {
            int textWidth = TextRenderer.MeasureText(button.Text ?? "", button.Font).Width;
            return new Size(Math.Max(75, textWidth + 16), 23);
        }

        #endregion
    }
}
