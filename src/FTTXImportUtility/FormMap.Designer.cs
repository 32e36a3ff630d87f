namespace FTTXImportUtility
{
	partial class FormMap
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.listBoxSource = new System.Windows.Forms.ListBox();
			this.listBoxTarget = new System.Windows.Forms.ListBox();
			this.listBoxRoadMap = new System.Windows.Forms.ListBox();
			this.buttonAddMap = new System.Windows.Forms.Button();
			this.buttonRemove = new System.Windows.Forms.Button();
			this.buttonDone = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.labelSourceTitle = new System.Windows.Forms.Label();
			this.labelTargetTitle = new System.Windows.Forms.Label();
			this.buttonDefault = new System.Windows.Forms.Button();
			this.labelResult = new System.Windows.Forms.Label();
			this.buttonRemoveAll = new System.Windows.Forms.Button();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.buttonNewColumn = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// listBoxSource
			// 
			this.listBoxSource.FormattingEnabled = true;
			this.listBoxSource.Location = new System.Drawing.Point(10, 20);
			this.listBoxSource.Name = "listBoxSource";
			this.listBoxSource.Size = new System.Drawing.Size(186, 212);
			this.listBoxSource.TabIndex = 0;
			this.listBoxSource.MouseMove += new System.Windows.Forms.MouseEventHandler(this.listBox_MouseMove);
			// 
			// listBoxTarget
			// 
			this.listBoxTarget.FormattingEnabled = true;
			this.listBoxTarget.Location = new System.Drawing.Point(254, 20);
			this.listBoxTarget.Name = "listBoxTarget";
			this.listBoxTarget.Size = new System.Drawing.Size(186, 212);
			this.listBoxTarget.TabIndex = 1;
			this.listBoxTarget.MouseMove += new System.Windows.Forms.MouseEventHandler(this.listBox_MouseMove);
			// 
			// listBoxRoadMap
			// 
			this.listBoxRoadMap.FormattingEnabled = true;
			this.listBoxRoadMap.Location = new System.Drawing.Point(7, 252);
			this.listBoxRoadMap.Name = "listBoxRoadMap";
			this.listBoxRoadMap.Size = new System.Drawing.Size(355, 134);
			this.listBoxRoadMap.TabIndex = 2;
			// 
			// buttonAddMap
			// 
			this.buttonAddMap.Location = new System.Drawing.Point(202, 98);
			this.buttonAddMap.Name = "buttonAddMap";
			this.buttonAddMap.Size = new System.Drawing.Size(46, 23);
			this.buttonAddMap.TabIndex = 3;
			this.buttonAddMap.Text = "-- >";
			this.buttonAddMap.UseVisualStyleBackColor = true;
			this.buttonAddMap.Click += new System.EventHandler(this.buttonAddMap_Click);
			// 
			// buttonRemove
			// 
			this.buttonRemove.Location = new System.Drawing.Point(368, 252);
			this.buttonRemove.Name = "buttonRemove";
			this.buttonRemove.Size = new System.Drawing.Size(75, 23);
			this.buttonRemove.TabIndex = 4;
			this.buttonRemove.Text = "Remove";
			this.buttonRemove.UseVisualStyleBackColor = true;
			this.buttonRemove.Click += new System.EventHandler(this.buttonRemove_Click);
			// 
			// buttonDone
			// 
			this.buttonDone.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonDone.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.buttonDone.ForeColor = System.Drawing.Color.Green;
			this.buttonDone.Location = new System.Drawing.Point(368, 336);
			this.buttonDone.Name = "buttonDone";
			this.buttonDone.Size = new System.Drawing.Size(75, 23);
			this.buttonDone.TabIndex = 5;
			this.buttonDone.Text = "Done";
			this.buttonDone.UseVisualStyleBackColor = true;
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.ForeColor = System.Drawing.Color.Red;
			this.buttonCancel.Location = new System.Drawing.Point(368, 364);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 6;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			// 
			// labelSourceTitle
			// 
			this.labelSourceTitle.AutoSize = true;
			this.labelSourceTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.labelSourceTitle.Location = new System.Drawing.Point(7, 4);
			this.labelSourceTitle.Name = "labelSourceTitle";
			this.labelSourceTitle.Size = new System.Drawing.Size(47, 13);
			this.labelSourceTitle.TabIndex = 7;
			this.labelSourceTitle.Text = "Source";
			// 
			// labelTargetTitle
			// 
			this.labelTargetTitle.AutoSize = true;
			this.labelTargetTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.labelTargetTitle.Location = new System.Drawing.Point(251, 4);
			this.labelTargetTitle.Name = "labelTargetTitle";
			this.labelTargetTitle.Size = new System.Drawing.Size(44, 13);
			this.labelTargetTitle.TabIndex = 8;
			this.labelTargetTitle.Text = "Target";
			// 
			// buttonDefault
			// 
			this.buttonDefault.Location = new System.Drawing.Point(368, 308);
			this.buttonDefault.Name = "buttonDefault";
			this.buttonDefault.Size = new System.Drawing.Size(75, 23);
			this.buttonDefault.TabIndex = 9;
			this.buttonDefault.Text = "Default";
			this.buttonDefault.UseVisualStyleBackColor = true;
			this.buttonDefault.Click += new System.EventHandler(this.buttonDefault_Click);
			// 
			// labelResult
			// 
			this.labelResult.AutoSize = true;
			this.labelResult.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.labelResult.Location = new System.Drawing.Point(4, 235);
			this.labelResult.Name = "labelResult";
			this.labelResult.Size = new System.Drawing.Size(43, 13);
			this.labelResult.TabIndex = 10;
			this.labelResult.Text = "Result";
			// 
			// buttonRemoveAll
			// 
			this.buttonRemoveAll.Location = new System.Drawing.Point(368, 280);
			this.buttonRemoveAll.Name = "buttonRemoveAll";
			this.buttonRemoveAll.Size = new System.Drawing.Size(75, 23);
			this.buttonRemoveAll.TabIndex = 11;
			this.buttonRemoveAll.Text = "Remove all";
			this.buttonRemoveAll.UseVisualStyleBackColor = true;
			this.buttonRemoveAll.Click += new System.EventHandler(this.buttonRemoveAll_Click);
			// 
			// buttonNewColumn
			// 
			this.buttonNewColumn.Location = new System.Drawing.Point(203, 127);
			this.buttonNewColumn.Name = "buttonNewColumn";
			this.buttonNewColumn.Size = new System.Drawing.Size(46, 23);
			this.buttonNewColumn.TabIndex = 12;
			this.buttonNewColumn.Text = "New>";
			this.buttonNewColumn.UseVisualStyleBackColor = true;
			this.buttonNewColumn.Click += new System.EventHandler(this.buttonNewColumn_Click);
			// 
			// FormMap
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(452, 392);
			this.Controls.Add(this.buttonNewColumn);
			this.Controls.Add(this.buttonRemoveAll);
			this.Controls.Add(this.labelResult);
			this.Controls.Add(this.buttonDefault);
			this.Controls.Add(this.labelTargetTitle);
			this.Controls.Add(this.labelSourceTitle);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonDone);
			this.Controls.Add(this.buttonRemove);
			this.Controls.Add(this.buttonAddMap);
			this.Controls.Add(this.listBoxRoadMap);
			this.Controls.Add(this.listBoxTarget);
			this.Controls.Add(this.listBoxSource);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.Name = "FormMap";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Mapping Lists ";
			this.Shown += new System.EventHandler(this.FormMap_Shown);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		private System.Windows.Forms.ListBox listBoxSource;
		private System.Windows.Forms.ListBox listBoxTarget;
		private System.Windows.Forms.ListBox listBoxRoadMap;
		private System.Windows.Forms.Button buttonAddMap;
		private System.Windows.Forms.Button buttonRemove;
		private System.Windows.Forms.Button buttonDone;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Label labelSourceTitle;
		private System.Windows.Forms.Label labelTargetTitle;
		private System.Windows.Forms.Button buttonDefault;
		private System.Windows.Forms.Label labelResult;
		private Microsoft.SharePoint.SPList _sourceList;
		private Microsoft.SharePoint.SPList _targetList;
		private System.Windows.Forms.Button buttonRemoveAll;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.Button buttonNewColumn;
		#endregion
	}
}
