/*
 * Pairs a source combo box with a target combo box and a "-" button in one row, laid out left to
 * right. Both constructors build the child controls first. The two-argument constructor then fills
 * both lists through SetSources, which can also be called again later. Clicking the button raises
 * RemoveClick.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Windows.Forms;
using FTTXImportUtility.Utility;

namespace FTTXImportUtility
{
    public class UCMap : UserControl
    {
        private IContainer components;
        private Button buttonRemove;
        private ComboBox comboBoxTarget;
        private ComboBox comboBoxSource;

        public event OnRemoveClick RemoveClick;

        public UCMap()
        {
            InitializeComponent();
        }
        
        public UCMap(ICollection sourceCollection, ICollection targetCollection)
        {
            InitializeComponent();

            this.SetSources(sourceCollection, targetCollection);
        }

        /// <summary>
        /// Each collection goes only to its own box: source on the left, target in the middle.
        /// </summary>
        public void SetSources(ICollection sourceCollection, ICollection targetCollection)
        {
            comboBoxSource.SetDataSource(sourceCollection);
            comboBoxTarget.SetDataSource(targetCollection);
        }

        private void buttonRemove_Click(object sender, EventArgs e)
        {
            // Passes this control as sender, so a handler can tell which UCMap raised the event.
            this.RemoveClick(this, e);
        }

        /// <summary>
        /// Mirrors the button's Enabled state; while it is false, the button cannot be clicked, so
        /// RemoveClick is not raised from it.
        /// </summary>
        public bool CanRemove 
        {
            get
            { 
                return buttonRemove.Enabled;
            }
            set
            {
                buttonRemove.Enabled = value;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.buttonRemove = new System.Windows.Forms.Button();
            this.comboBoxTarget = new System.Windows.Forms.ComboBox();
            this.comboBoxSource = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // buttonRemove
            // 
            this.buttonRemove.Location = new System.Drawing.Point(228, 4);
            this.buttonRemove.Name = "buttonRemove";
            this.buttonRemove.Size = new System.Drawing.Size(17, 21);
            this.buttonRemove.TabIndex = 11;
            this.buttonRemove.Text = "-";
            this.buttonRemove.UseVisualStyleBackColor = true;
            this.buttonRemove.Click += new System.EventHandler(this.buttonRemove_Click);
            // 
            // comboBoxTarget
            // 
            this.comboBoxTarget.FormattingEnabled = true;
            this.comboBoxTarget.Location = new System.Drawing.Point(119, 4);
            this.comboBoxTarget.Name = "comboBoxTarget";
            this.comboBoxTarget.Size = new System.Drawing.Size(103, 21);
            this.comboBoxTarget.TabIndex = 10;
            // 
            // comboBoxSource
            // 
            this.comboBoxSource.FormattingEnabled = true;
            this.comboBoxSource.Location = new System.Drawing.Point(6, 4);
            this.comboBoxSource.Name = "comboBoxSource";
            this.comboBoxSource.Size = new System.Drawing.Size(107, 21);
            this.comboBoxSource.TabIndex = 9;
            // 
            // UCMap
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.buttonRemove);
            this.Controls.Add(this.comboBoxTarget);
            this.Controls.Add(this.comboBoxSource);
            this.Name = "UCMap";
            this.Size = new System.Drawing.Size(248, 29);
            this.ResumeLayout(false);
        }
    }
}
