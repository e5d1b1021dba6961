/*
 * Edits the alarms of one thing: the constructor reloads it through ThingSys, Load turns each of
 * its alarms into a UcAlarmOne row in the flow panel, and the user can add rows or clear them all.
 * On OK the Alarm of every row is gathered and handed to ThingSys.SetAlarm, and the dialog closes
 * with DialogResult.OK only when that call returns true. The add button is enabled only while the
 * panel holds fewer than five rows. That count is checked again after Load, after each add and
 * after each removal.
 */
namespace Selvetix.dorviRo.WinPc.WinUI.Things
{
     using Selvetix.dorviRo.WinPc.Entity;
     using Selvetix.dorviRo.WinPc.Sys;
     using Selvetix.dorviRo.WinPc.WinUI.Alarms;
     using Selvetix.dorviRo.WinPc.WinUI.Comm;
     using Selvetix.dorviRo.WinPc.WinUI.Properties;
     using System;
     using System.Collections.Generic;
     using System.ComponentModel;
     using System.Drawing;
     using System.Windows.Forms;


     /// <summary>
     ///    提醒设置窗口.
     /// </summary>
     public sealed class FrmSetAlarm : Form
     {
          private IContainer components = null;
          private Button btnOk;
          private Button btnAdd;
          private Button btnClear;
          private FlowLayoutPanel flowPlan;
          private Button btnCancel;
          /// <summary>
          /// Thing being edited, as loaded by ThingSys in the constructor; Load and OK both read
          /// it.
          /// </summary>
          private Thing _currThing;

          /// <summary>构造.</summary>
          public FrmSetAlarm(Thing t)
          {
               this.InitializeComponent();
               // The dialog works on the thing as reloaded through ThingSys, not on the instance
               // passed in; a null result is handled when the form loads.
               this._currThing = new ThingSys().Get(t);
          }


          #region 加载
          /// <summary>加载</summary>
          private void FrmSetAlarm_Load(object sender, EventArgs e)
          {
               // Closing from Load ends the dialog before it is shown; the return keeps the rest
               // of Load from reading a null thing.
               if (null == this._currThing)
               {
                    MessageBoxMy.WinMsg(this, "未能取得数据", MessageBoxIcon.Error);
                    this.Close();
                    return;
               }

               if (!this._currThing.DTStart.HasValue)
               {
                    MessageBoxMy.WinMsg(this, "此事务没有开始时间，不能设置提醒", MessageBoxIcon.Information);
                    this.Close();
               }

               this.Text = "提醒 - " + this._currThing.Title;

               // A thing with no alarm list shows an empty panel and leaves the add button
               // enabled.
               if (null == this._currThing.AlarmList) return;

               UcAlarmOne uc;
               foreach (Alarm a in this._currThing.AlarmList)
               {
                    uc = new UcAlarmOne();
                    uc.Alarm = a;

                    this.flowPlan.Controls.Add(uc);
               }
               // Caps the list at five rows: a thing loaded with 4 alarms leaves Add enabled, one
               // with 5 disables it.
               this.btnAdd.Enabled = this._currThing.AlarmList.Count < 5;
          }
          #endregion


          private void btnClear_Click(object sender, EventArgs e)
          {
               // Each removal raises ControlRemoved on the panel, so flowPlan_ControlRemoved
               // enables Add again once the panel is empty.
               this.flowPlan.Controls.Clear();
          }

          private void btnAdd_Click(object sender, EventArgs e)
          {
               this.flowPlan.Controls.Add(new UcAlarmOne());
               // Checked after adding, so the fifth row disables the button (count 5 is not below
               // 5).
               this.btnAdd.Enabled = this.flowPlan.Controls.Count < 5;
          }

          private void btnOk_Click(object sender, EventArgs e)
          {
               // Stays null when the panel is empty, so clearing every row sends null rather than
               // an empty list to SetAlarm.
               List<Alarm> list = null;

               if (this.flowPlan.Controls.Count > 0)
               {
                    list = new List<Alarm>();
                    foreach (Control c in this.flowPlan.Controls)
                         list.Add(((UcAlarmOne)c).Alarm);
               }              

               // On failure the dialog stays open with its rows as they were, so the user can
               // retry or cancel.
               if (new ThingSys().SetAlarm(this._currThing, list))
               {
                    this.DialogResult = DialogResult.OK;
                    this.Close();
               }
               else
                    MessageBoxMy.WinMsg(this, "保存失败", MessageBoxIcon.Error);
          }

          private void btnCancel_Click(object sender, EventArgs e)
          {
               // The designer also gives this button DialogResult.Cancel, and the form uses it as
               // CancelButton, so Esc ends up here too.
               this.Close();
          }

          private void flowPlan_ControlRemoved(object sender, ControlEventArgs e)
          {
               // Runs once for each row removed, whether by Clear or otherwise, and keeps Add
               // enabled while there are fewer than five rows.
               this.btnAdd.Enabled = this.flowPlan.Controls.Count < 5;
          }


          #region Windows 窗体设计器生成的代码

          /// <summary>
          /// 清理所有正在使用的资源。
          /// </summary>
          protected override void Dispose(bool disposing)
          {
               if (disposing)
                    if (null != components)
                         components.Dispose();

               base.Dispose(disposing);
          }

          #region Windows 窗体设计器生成的代码
          /// <summary>
          /// 设计器支持所需的方法 - 不要使用代码编辑器修改
          /// 此方法的内容。
          /// </summary>
          private void InitializeComponent()
          {
               this.btnCancel = new System.Windows.Forms.Button();
               this.btnOk = new System.Windows.Forms.Button();
               this.btnAdd = new System.Windows.Forms.Button();
               this.btnClear = new System.Windows.Forms.Button();
               this.flowPlan = new System.Windows.Forms.FlowLayoutPanel();
               System.Windows.Forms.Panel panel1 = new System.Windows.Forms.Panel();
               panel1.SuspendLayout();
               this.SuspendLayout();
               // 
               // panel1
               // 
               panel1.Controls.Add(this.btnCancel);
               panel1.Controls.Add(this.btnOk);
               panel1.Controls.Add(this.btnAdd);
               panel1.Controls.Add(this.btnClear);
               panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
               panel1.Location = new System.Drawing.Point(0, 168);
               panel1.Name = "panel1";
               panel1.Size = new System.Drawing.Size(299, 31);
               panel1.TabIndex = 2;
               // 
               // btnCancel
               // 
               this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
               this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
               this.btnCancel.Location = new System.Drawing.Point(231, 4);
               this.btnCancel.Name = "btnCancel";
               this.btnCancel.Size = new System.Drawing.Size(61, 23);
               this.btnCancel.TabIndex = 3;
               this.btnCancel.Text = "取 消 &C";
               this.btnCancel.UseVisualStyleBackColor = true;
               this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
               // 
               // btnOk
               // 
               this.btnOk.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
               this.btnOk.Location = new System.Drawing.Point(162, 4);
               this.btnOk.Name = "btnOk";
               this.btnOk.Size = new System.Drawing.Size(61, 23);
               this.btnOk.TabIndex = 2;
               this.btnOk.Text = "确定 &O";
               this.btnOk.UseVisualStyleBackColor = true;
               this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
               // 
               // btnAdd
               // 
               this.btnAdd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
               this.btnAdd.Image = global::Selvetix.dorviRo.WinPc.WinUI.Properties.Resources.add;
               this.btnAdd.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
               this.btnAdd.Location = new System.Drawing.Point(74, 4);
               this.btnAdd.Name = "btnAdd";
               this.btnAdd.Size = new System.Drawing.Size(73, 23);
               this.btnAdd.TabIndex = 0;
               this.btnAdd.Text = "添 加 &A";
               this.btnAdd.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
               this.btnAdd.UseVisualStyleBackColor = true;
               this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
               // 
               // btnClear
               // 
               this.btnClear.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
               this.btnClear.Location = new System.Drawing.Point(7, 4);
               this.btnClear.Name = "btnClear";
               this.btnClear.Size = new System.Drawing.Size(59, 23);
               this.btnClear.TabIndex = 1;
               this.btnClear.Text = "清 空 &N";
               this.btnClear.UseVisualStyleBackColor = true;
               this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
               // 
               // flowPlan
               // 
               this.flowPlan.BackColor = System.Drawing.Color.White;
               this.flowPlan.Dock = System.Windows.Forms.DockStyle.Fill;
               this.flowPlan.Location = new System.Drawing.Point(0, 0);
               this.flowPlan.Name = "flowPlan";
               this.flowPlan.Padding = new System.Windows.Forms.Padding(12, 0, 0, 0);
               this.flowPlan.Size = new System.Drawing.Size(299, 199);
               this.flowPlan.TabIndex = 0;
               this.flowPlan.ControlRemoved += new System.Windows.Forms.ControlEventHandler(this.flowPlan_ControlRemoved);
               // 
               // FrmSetAlarm
               // 
               this.AcceptButton = this.btnOk;
               this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
               this.BackColor = System.Drawing.Color.WhiteSmoke;
               this.CancelButton = this.btnCancel;
               this.ClientSize = new System.Drawing.Size(299, 199);
               this.Controls.Add(panel1);
               this.Controls.Add(this.flowPlan);
               this.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
               this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
               this.MaximizeBox = false;
               this.MinimizeBox = false;
               this.Name = "FrmSetAlarm";
               this.ShowIcon = false;
               this.ShowInTaskbar = false;
               this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
               this.Text = "设置提醒 Esc关闭";
               this.Load += new System.EventHandler(this.FrmSetAlarm_Load);
               panel1.ResumeLayout(false);
               this.ResumeLayout(false);
          }
          #endregion
          #endregion
     }
}
