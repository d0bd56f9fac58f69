/*
 * Fills the info popup's two RichTextBoxes from an IHiSelectionInfo wrapped in HiInfoToolTipData;
 * the constructor clears both boxes, and callers test Show before calling Create. Create writes a
 * bold name and description on the left, then one bulleted line per feature that spills into the
 * right box once the left is full, then an Options heading and indented option names on the right.
 * Formatting is set on the selection at a box's end before each append.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Collections.Generic;
using ZalleRo.AppFramework.BusinessTypes;
using DataFac = ZalleRo.AppFramework.Data.Main.DataFacade;
using System.Drawing;

namespace ZalleRo.FittingApp.Fentanix
{
    public class HiInfoToolTipBuilder
    {
        /// <summary>
        /// Indents in pixels for SelectionIndent and BulletIndent: features and the options heading
        /// sit at 4, options at 35.
        /// </summary>
        private const int _firstIndent = 4;
        private const int _secondIndent = 35;
        private const int _bulletIndent = 15;

        private RichTextBox _leftRichTextBox;
        private RichTextBox _rightRichTextBox;
        private float _fontSize;
        private HiInfoToolTipData _toolTipData;

        public HiInfoToolTipBuilder(RichTextBox left, RichTextBox right, IHiSelectionInfo hiSelectionInfo)
        {
            _toolTipData = new HiInfoToolTipData(hiSelectionInfo);

            _leftRichTextBox = left;
            _rightRichTextBox = right;
            // Read before the boxes are cleared, so every font set later keeps the size the left
            // box had on entry.
            _fontSize = left.SelectionFont.Size;
            
            InitRichTextBox(_leftRichTextBox);
            InitRichTextBox(_rightRichTextBox);
        }

        public RichTextBox ToolTipLeft
        {
            get { return _leftRichTextBox; }
        }

        public RichTextBox ToolTipRight
        {
            get { return _rightRichTextBox; }
        }

        public Dictionary<string, string> Features
        {
            get { return _toolTipData.Features; }

        }

        public Dictionary<string, string> Options
        {
            get { return _toolTipData.Options; }
        }

        public bool HasOptions
        {
            get { return Options.Count > 0; }
        }

        public bool Show
        {
            // False when the data is invalid or has no features; then UpdateToolTip skips Create
            // and the cleared boxes stay empty.
            get { return _toolTipData.IsValid && (Features.Count > 0); }
        }

        public void Create()
        {
            WriteHeader();
            WriteFeatures();
            if (HasOptions)
            {
                WriteOptionHeader();
                WriteOptions();
            }
        }

        private void InitRichTextBox(RichTextBox box)
        {
            box.Multiline = true;
            box.Clear();
            box.WordWrap = false;
        }

        private void SetFormatting(RichTextBox box)
        {
            box.SelectionBullet = true;
            box.SelectionIndent = _firstIndent;
            box.BulletIndent = _bulletIndent;
        }

        private void SetFont(RichTextBox textBox, bool bold)
        {
            if (bold)
            {
                textBox.SelectionFont = new Font(
                    new FontFamily(GuiConfig.FormsFontName),
                    _fontSize,
                    FontStyle.Bold);
            }
            else
            {
                textBox.SelectionFont = new Font(
                    new FontFamily(GuiConfig.FormsFontName),
                    _fontSize,
                    FontStyle.Regular);
            }
        }

        private bool IsFormattingSet(RichTextBox textBox)
        {
            return textBox.SelectionBullet;
        }

        private void WriteHeader()
        {
            SetFont(_leftRichTextBox, true);
            _leftRichTextBox.AppendText(_toolTipData.HiName);

            // The description is looked up as a GuiStrings key and skipped when null or empty; the
            // name is written as given.
            string hiDesc = _toolTipData.HiDescription;
            if (hiDesc != null && !hiDesc.Equals(""))
            {
                SetFont(_leftRichTextBox, false);
                _leftRichTextBox.AppendText(" "); 
                _leftRichTextBox.AppendText(GuiStrings.GetString(hiDesc));
            }
        }

        private void WriteFeatures()
        {
            RichTextBox textBox = _leftRichTextBox;

            // Only the dictionary's values are written, in its enumeration order; each call to
            // GetTextBoxToWriteTo starts a new line first.
            foreach (string featureName in Features.Values)
            {
                textBox = GetTextBoxToWriteTo(textBox);
                textBox.AppendText(featureName);
            }
        }

        private void WriteOptionHeader()
        {
            RichTextBox textBox = _rightRichTextBox;

            SetFont(textBox, false);
            textBox.AppendText(Environment.NewLine);

            if (!textBox.SelectionBullet)
            {
                SetFormatting(textBox);
            }

            textBox.AppendText(GuiStrings.GetString("ToolTip.Options"));
        }

        private void WriteOptions()
        {
            RichTextBox textBox = _rightRichTextBox;

            SetFont(textBox, false);
            textBox.AppendText(Environment.NewLine);
            // Raised after the newline so only the option lines, not the heading, move to the
            // deeper indent.
            textBox.SelectionIndent = _secondIndent;

            bool writeDelimiter = false;

            foreach (string optionName in Options.Values)
            {
                if (writeDelimiter)
                    textBox.AppendText(Environment.NewLine);

                writeDelimiter = true;
                textBox.AppendText(optionName);
            }
        }
        
        /// <summary>
        /// Once this returns the right box, later calls keep it, since fullness is tested only on
        /// the left box.
        /// </summary>
        private RichTextBox GetTextBoxToWriteTo(RichTextBox textBox)
        {
            // right column marked?
            bool isRightColumn = textBox.Equals(_rightRichTextBox);

            // maximum space is filled?
            if (!isRightColumn && IsTextBoxFull(textBox))
            {
                textBox = _rightRichTextBox;
                isRightColumn = true;
            }

            SetFont(textBox, false);

            // The first line written to a box turns bullets on after its newline, so a right box
            // filled from here starts with a blank line.
            if (!textBox.SelectionBullet)
            {
                textBox.AppendText(Environment.NewLine);
                SetFormatting(textBox);
                return textBox;
            }
            else
            {
                textBox.AppendText(Environment.NewLine);
                return textBox;
            }
        }

        private bool IsTextBoxFull(RichTextBox box)
        {
            // Example: with the header on line one, features one to thirteen go left, giving 14
            // lines; before the fourteenth, Lines.Length is 14, above 13, so it goes right.
            return box.Lines.Length > 13;
        }
    }
}
