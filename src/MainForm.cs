/*
 * Tracks a point-buy budget spent on six ability scores. Checking a method radio button reads its
 * Tag as the budget and resets every score to 8, with a cap of 18. Each spinner change charges or
 * refunds points through GetPointCost and shows the remaining budget. It then recomputes every
 * spinner's Maximum, so that no increase can be made that the remaining budget cannot pay for. The
 * short fields hold the last accepted score for each ability, which lets the handler compare the
 * old value with the new one.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Daltazo.DND.PointBuyCalculator
{
	public class MainForm : System.Windows.Forms.Form
	{
		#region Const Fields

		/// <summary>
		/// Matches the Minimum set on every spinner, so a reset never falls below the spinners'
		/// range.
		/// </summary>
		const short DEFAULT_ABILITY_SCORE = 8;
		const short DEFAULT_MAX_ABILITY_SCORE = 18;

		#endregion

		#region Private Fields

		/// <summary>
		/// Holds the points still unspent, not the total budget. It is set from a radio button's
		/// Tag and then goes down as scores are bought.
		/// </summary>
		private short numberOfPoints;
		private short strength;
		private short dexterity;
		private short constitution;
		private short intelligence;
		private short wisdom;
		private short charisma;

		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.RadioButton radioPointMethod4;
		private System.Windows.Forms.RadioButton radioPointMethod3;
		private System.Windows.Forms.RadioButton radioPointMethod2;
		private System.Windows.Forms.RadioButton radioPointMethod;
		private System.Windows.Forms.RadioButton radioPointMethod5;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.NumericUpDown udStrength;
		private System.Windows.Forms.NumericUpDown udDexterity;
		private System.Windows.Forms.NumericUpDown udConstitution;
		private System.Windows.Forms.NumericUpDown udIntelligence;
		private System.Windows.Forms.NumericUpDown udWisdom;
		private System.Windows.Forms.NumericUpDown udCharisma;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TextBox textPointsRemaining;
		private System.ComponentModel.Container components = null;

		#endregion

		#region Constructors

		public MainForm()
		{
			InitializeComponent();

			// Checking the button here fires CheckedChanged, which sets the budget to 25 and
			// resets the scores. Without this line the budget would stay 0 and the text box would
			// stay empty.
			radioPointMethod3.Checked = true;
		}

		#endregion

		#region Private Methods

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code

		private void InitializeComponent() 
		{
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.radioPointMethod5 = new System.Windows.Forms.RadioButton();
			this.radioPointMethod4 = new System.Windows.Forms.RadioButton();
			this.radioPointMethod3 = new System.Windows.Forms.RadioButton();
			this.radioPointMethod2 = new System.Windows.Forms.RadioButton();
			this.radioPointMethod = new System.Windows.Forms.RadioButton();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.udStrength = new System.Windows.Forms.NumericUpDown();
			this.udDexterity = new System.Windows.Forms.NumericUpDown();
			this.udConstitution = new System.Windows.Forms.NumericUpDown();
			this.udIntelligence = new System.Windows.Forms.NumericUpDown();
			this.udWisdom = new System.Windows.Forms.NumericUpDown();
			this.udCharisma = new System.Windows.Forms.NumericUpDown();
			this.label7 = new System.Windows.Forms.Label();
			this.textPointsRemaining = new System.Windows.Forms.TextBox();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.udStrength)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.udDexterity)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.udConstitution)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.udIntelligence)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.udWisdom)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.udCharisma)).BeginInit();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.radioPointMethod5,
																					this.radioPointMethod4,
																					this.radioPointMethod3,
																					this.radioPointMethod2,
																					this.radioPointMethod});
			this.groupBox1.Location = new System.Drawing.Point(8, 8);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(184, 176);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Method";
			// 
			// radioPointMethod5
			// 
			this.radioPointMethod5.Location = new System.Drawing.Point(16, 120);
			this.radioPointMethod5.Name = "radioPointMethod5";
			this.radioPointMethod5.Size = new System.Drawing.Size(160, 24);
			this.radioPointMethod5.TabIndex = 4;
			this.radioPointMethod5.Tag = "32";
			this.radioPointMethod5.Text = "32 Points (High Powered)";
			this.radioPointMethod5.CheckedChanged += new System.EventHandler(this.radioPointMethod_CheckedChanged);
			// 
			// radioPointMethod4
			// 
			this.radioPointMethod4.Location = new System.Drawing.Point(16, 96);
			this.radioPointMethod4.Name = "radioPointMethod4";
			this.radioPointMethod4.Size = new System.Drawing.Size(160, 24);
			this.radioPointMethod4.TabIndex = 3;
			this.radioPointMethod4.Tag = "28";
			this.radioPointMethod4.Text = "28 Points (Tougher)";
			this.radioPointMethod4.CheckedChanged += new System.EventHandler(this.radioPointMethod_CheckedChanged);
			// 
			// radioPointMethod3
			// 
			this.radioPointMethod3.Location = new System.Drawing.Point(16, 72);
			this.radioPointMethod3.Name = "radioPointMethod3";
			this.radioPointMethod3.Size = new System.Drawing.Size(160, 24);
			this.radioPointMethod3.TabIndex = 2;
			this.radioPointMethod3.Tag = "25";
			this.radioPointMethod3.Text = "25 Points (Normal)";
			this.radioPointMethod3.CheckedChanged += new System.EventHandler(this.radioPointMethod_CheckedChanged);
			// 
			// radioPointMethod2
			// 
			this.radioPointMethod2.Location = new System.Drawing.Point(16, 48);
			this.radioPointMethod2.Name = "radioPointMethod2";
			this.radioPointMethod2.Size = new System.Drawing.Size(160, 24);
			this.radioPointMethod2.TabIndex = 1;
			this.radioPointMethod2.Tag = "22";
			this.radioPointMethod2.Text = "22 Points (Challenging)";
			this.radioPointMethod2.CheckedChanged += new System.EventHandler(this.radioPointMethod_CheckedChanged);
			// 
			// radioPointMethod
			// 
			this.radioPointMethod.Location = new System.Drawing.Point(16, 24);
			this.radioPointMethod.Name = "radioPointMethod";
			this.radioPointMethod.Size = new System.Drawing.Size(160, 24);
			this.radioPointMethod.TabIndex = 0;
			this.radioPointMethod.Tag = "15";
			this.radioPointMethod.Text = "15 Points (Low Powered)";
			this.radioPointMethod.CheckedChanged += new System.EventHandler(this.radioPointMethod_CheckedChanged);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(208, 40);
			this.label1.Name = "label1";
			this.label1.TabIndex = 3;
			this.label1.Text = "Strength";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(208, 64);
			this.label2.Name = "label2";
			this.label2.TabIndex = 5;
			this.label2.Text = "Dexterity";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(208, 88);
			this.label3.Name = "label3";
			this.label3.TabIndex = 7;
			this.label3.Text = "Constitution";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(208, 112);
			this.label4.Name = "label4";
			this.label4.TabIndex = 9;
			this.label4.Text = "Intelligence";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(208, 136);
			this.label5.Name = "label5";
			this.label5.TabIndex = 11;
			this.label5.Text = "Wisdom";
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(208, 160);
			this.label6.Name = "label6";
			this.label6.TabIndex = 13;
			this.label6.Text = "Charisma";
			// 
			// udStrength
			// 
			this.udStrength.Location = new System.Drawing.Point(312, 40);
			this.udStrength.Minimum = new System.Decimal(new int[] {
																	   8,
																	   0,
																	   0,
																	   0});
			this.udStrength.Name = "udStrength";
			this.udStrength.ReadOnly = true;
			this.udStrength.Size = new System.Drawing.Size(48, 20);
			this.udStrength.TabIndex = 4;
			this.udStrength.Value = new System.Decimal(new int[] {
																	 8,
																	 0,
																	 0,
																	 0});
			this.udStrength.ValueChanged += new System.EventHandler(this.udAbility_ValueChanged);
			// 
			// udDexterity
			// 
			this.udDexterity.Location = new System.Drawing.Point(312, 64);
			this.udDexterity.Minimum = new System.Decimal(new int[] {
																		8,
																		0,
																		0,
																		0});
			this.udDexterity.Name = "udDexterity";
			this.udDexterity.ReadOnly = true;
			this.udDexterity.Size = new System.Drawing.Size(48, 20);
			this.udDexterity.TabIndex = 6;
			this.udDexterity.Value = new System.Decimal(new int[] {
																	  8,
																	  0,
																	  0,
																	  0});
			this.udDexterity.ValueChanged += new System.EventHandler(this.udAbility_ValueChanged);
			// 
			// udConstitution
			// 
			this.udConstitution.Location = new System.Drawing.Point(312, 88);
			this.udConstitution.Minimum = new System.Decimal(new int[] {
																		   8,
																		   0,
																		   0,
																		   0});
			this.udConstitution.Name = "udConstitution";
			this.udConstitution.ReadOnly = true;
			this.udConstitution.Size = new System.Drawing.Size(48, 20);
			this.udConstitution.TabIndex = 8;
			this.udConstitution.Value = new System.Decimal(new int[] {
																		 8,
																		 0,
																		 0,
																		 0});
			this.udConstitution.ValueChanged += new System.EventHandler(this.udAbility_ValueChanged);
			// 
			// udIntelligence
			// 
			this.udIntelligence.Location = new System.Drawing.Point(312, 112);
			this.udIntelligence.Minimum = new System.Decimal(new int[] {
																		   8,
																		   0,
																		   0,
																		   0});
			this.udIntelligence.Name = "udIntelligence";
			this.udIntelligence.ReadOnly = true;
			this.udIntelligence.Size = new System.Drawing.Size(48, 20);
			this.udIntelligence.TabIndex = 10;
			this.udIntelligence.Value = new System.Decimal(new int[] {
																		 8,
																		 0,
																		 0,
																		 0});
			this.udIntelligence.ValueChanged += new System.EventHandler(this.udAbility_ValueChanged);
			// 
			// udWisdom
			// 
			this.udWisdom.Location = new System.Drawing.Point(312, 136);
			this.udWisdom.Minimum = new System.Decimal(new int[] {
																	 8,
																	 0,
																	 0,
																	 0});
			this.udWisdom.Name = "udWisdom";
			this.udWisdom.ReadOnly = true;
			this.udWisdom.Size = new System.Drawing.Size(48, 20);
			this.udWisdom.TabIndex = 12;
			this.udWisdom.Value = new System.Decimal(new int[] {
																   8,
																   0,
																   0,
																   0});
			this.udWisdom.ValueChanged += new System.EventHandler(this.udAbility_ValueChanged);
			// 
			// udCharisma
			// 
			this.udCharisma.Location = new System.Drawing.Point(312, 160);
			this.udCharisma.Minimum = new System.Decimal(new int[] {
																	   8,
																	   0,
																	   0,
																	   0});
			this.udCharisma.Name = "udCharisma";
			this.udCharisma.ReadOnly = true;
			this.udCharisma.Size = new System.Drawing.Size(48, 20);
			this.udCharisma.TabIndex = 14;
			this.udCharisma.Value = new System.Decimal(new int[] {
																	 8,
																	 0,
																	 0,
																	 0});
			this.udCharisma.ValueChanged += new System.EventHandler(this.udAbility_ValueChanged);
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(208, 16);
			this.label7.Name = "label7";
			this.label7.TabIndex = 1;
			this.label7.Text = "Points Remaining";
			// 
			// textPointsRemaining
			// 
			this.textPointsRemaining.Location = new System.Drawing.Point(312, 16);
			this.textPointsRemaining.Name = "textPointsRemaining";
			this.textPointsRemaining.ReadOnly = true;
			this.textPointsRemaining.Size = new System.Drawing.Size(48, 20);
			this.textPointsRemaining.TabIndex = 2;
			this.textPointsRemaining.Text = "";
			// 
			// MainForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(376, 198);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.textPointsRemaining,
																		  this.label7,
																		  this.udCharisma,
																		  this.udWisdom,
																		  this.udIntelligence,
																		  this.udConstitution,
																		  this.udDexterity,
																		  this.udStrength,
																		  this.label6,
																		  this.label5,
																		  this.label4,
																		  this.label3,
																		  this.label2,
																		  this.label1,
																		  this.groupBox1});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.Name = "formMain";
			this.Text = "Point Buy Calculator";
			this.groupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.udStrength)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.udDexterity)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.udConstitution)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.udIntelligence)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.udWisdom)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.udCharisma)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void radioPointMethod_CheckedChanged(object sender, System.EventArgs e)
		{
			RadioButton radio = (RadioButton)sender;
			// CheckedChanged fires for the button being unchecked too, so only the newly checked
			// button sets the budget and resets the scores.
			if(radio.Checked)
			{
				// Tag holds the budget as text, so a Tag that is not a number makes short.Parse
				// throw.
				numberOfPoints = short.Parse(radio.Tag.ToString());

				ResetStats();
			}
		}

		private void ResetStats()
		{
			strength = DEFAULT_ABILITY_SCORE;
			dexterity = DEFAULT_ABILITY_SCORE;
			constitution = DEFAULT_ABILITY_SCORE;
			intelligence = DEFAULT_ABILITY_SCORE;
			wisdom = DEFAULT_ABILITY_SCORE;
			charisma = DEFAULT_ABILITY_SCORE;

			// The fields are reset before the spinner values are set. The ValueChanged events that
			// follow then compare 8 with 8 and charge nothing, so the budget shown here stays
			// correct.
			textPointsRemaining.Text = this.numberOfPoints.ToString();

			udStrength.Maximum = DEFAULT_MAX_ABILITY_SCORE;
			udDexterity.Maximum = DEFAULT_MAX_ABILITY_SCORE;
			udConstitution.Maximum = DEFAULT_MAX_ABILITY_SCORE;
			udIntelligence.Maximum = DEFAULT_MAX_ABILITY_SCORE;
			udWisdom.Maximum = DEFAULT_MAX_ABILITY_SCORE;
			udCharisma.Maximum = DEFAULT_MAX_ABILITY_SCORE;

			udStrength.Value = strength;
			udDexterity.Value = dexterity;
			udConstitution.Value = constitution;
			udIntelligence.Value = intelligence;
			udWisdom.Value = wisdom;
			udCharisma.Value = charisma;

		}

		/// <summary>
		/// Prices a one-point step, charged at the tier of the higher of the two scores. For
		/// example, 8→9 costs 1, 14→15 costs 2 and 17→18 costs 3. Going down, 15→14 refunds 2,
		/// because the old value 15 falls in the ≤16 tier.
		/// </summary>
		private short GetPointCost(short oldValue, short newValue)
		{
			short cost = 0;
			if(oldValue == newValue)
			{
				cost = 0;
			}
			else if(oldValue > newValue)
			{
				if(oldValue <= 14)
					cost = -1;
				else if (oldValue <= 16)
					cost = -2;
				else
					cost = -3;
			}
			else
			{
				if(newValue <= 14)
					cost = 1;
				else if (newValue <= 16)
					cost = 2;
				else
					cost = 3;
			}

			return cost;
		}

		private void udAbility_ValueChanged(object sender, System.EventArgs e)
		{
			NumericUpDown ud = (NumericUpDown)sender;
			// The spinners are ReadOnly, so the only way to change them is the arrows, which move
			// one step at a time, the kind of step GetPointCost prices.
			short value = (short)ud.Value;
			if(ud == udStrength)
			{
				numberOfPoints -= GetPointCost(strength, value);
				strength = value;
			}
			else if(ud == udDexterity)
			{
				numberOfPoints -= GetPointCost(dexterity, value);
				dexterity = value;
			}
			else if (ud == udConstitution)
			{
				numberOfPoints -= GetPointCost(constitution, value);
				constitution = value;
			}
			else if (ud == udIntelligence)
			{
				numberOfPoints -= GetPointCost(intelligence, value);
				intelligence = value;
			}
			else if (ud == udWisdom)
			{
				numberOfPoints -= GetPointCost(wisdom, value);
				wisdom = value;
			}
			else if (ud == udCharisma)
			{
				numberOfPoints -= GetPointCost(charisma, value);
				charisma = value;
			}
			
			textPointsRemaining.Text = this.numberOfPoints.ToString();
			
			// Once the budget reaches zero or goes below it, each cap is set to the current score,
			// so nothing can rise but lowering a score still gives a refund.
			if(this.numberOfPoints <= 0)
			{
				udStrength.Maximum = udStrength.Value;
				udDexterity.Maximum = udDexterity.Value;
				udConstitution.Maximum = udConstitution.Value;
				udIntelligence.Maximum = udIntelligence.Value;
				udWisdom.Maximum = udWisdom.Value;
				udCharisma.Maximum = udCharisma.Value;
			}
			else
			{
				udStrength.Maximum = DEFAULT_MAX_ABILITY_SCORE;
				udDexterity.Maximum = DEFAULT_MAX_ABILITY_SCORE;
				udConstitution.Maximum = DEFAULT_MAX_ABILITY_SCORE;
				udIntelligence.Maximum = DEFAULT_MAX_ABILITY_SCORE;
				udWisdom.Maximum = DEFAULT_MAX_ABILITY_SCORE;
				udCharisma.Maximum = DEFAULT_MAX_ABILITY_SCORE;

				// For example, with 2 points left a score of 16 would cost 3 to raise to 17, so
				// its Maximum stays at 16.
				short temp = (short)udStrength.Value;
				if(GetPointCost(temp, (short)(temp + 1)) > numberOfPoints)
				{
					udStrength.Maximum = temp;
				}
				temp = (short)udDexterity.Value;
				if(GetPointCost(temp, (short)(temp + 1)) > numberOfPoints)
				{
					udDexterity.Maximum = temp;
				}
				temp = (short)udConstitution.Value;
				if(GetPointCost(temp, (short)(temp + 1)) > numberOfPoints)
				{
					udConstitution.Maximum = temp;
				}
				temp = (short)udIntelligence.Value;
				if(GetPointCost(temp, (short)(temp + 1)) > numberOfPoints)
				{
					udIntelligence.Maximum = temp;
				}
				temp = (short)udWisdom.Value;
				if(GetPointCost(temp, (short)(temp + 1)) > numberOfPoints)
				{
					udWisdom.Maximum = temp;
				}
				temp = (short)udCharisma.Value;
				if(GetPointCost(temp, (short)(temp + 1)) > numberOfPoints)
				{
					udCharisma.Maximum = temp;
				}
			}
		}
		#endregion
	}
}
