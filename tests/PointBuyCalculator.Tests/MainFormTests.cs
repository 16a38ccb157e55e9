/*
 * Drives MainForm through its named controls, with a fresh form for each test. Each radio button
 * in groupBox1 should set a point budget and reset all six scores to 8 with a maximum of 18. Each
 * score arrow should spend or refund points by a fixed cost per score reached. The form should
 * also lower each score's Maximum to what the remaining points can buy.
 */
using System.Windows.Forms;
using Xunit;

namespace Daltazo.DND.PointBuyCalculator
{
	/// <summary>
	/// Drives the real MainForm as a user does: radio buttons and the score controls' arrows.
	/// </summary>
	public class MainFormTests
	{
		static readonly string[] Scores = { "udStrength", "udDexterity", "udConstitution", "udIntelligence", "udWisdom", "udCharisma" };

		static NumericUpDown Score(Form form, string name)
		{
			return (NumericUpDown)form.Controls[name];
		}

		static RadioButton Method(Form form, string name)
		{
			return (RadioButton)form.Controls["groupBox1"].Controls[name];
		}

		static string Remaining(Form form)
		{
			return form.Controls["textPointsRemaining"].Text;
		}

		/// <summary>
		/// Stops at Maximum as well as at the target, because once the form caps a score, UpButton
		/// leaves Value unchanged, and a loop on the target alone would never end.
		/// </summary>
		static void Raise(NumericUpDown score, int to)
		{
			while(score.Value < to && score.Value < score.Maximum)
			{
				score.UpButton();
			}
		}

		static void AssertAllScoresReset(Form form)
		{
			foreach(string name in Scores)
			{
				Assert.Equal(8m, Score(form, name).Value);
				Assert.Equal(18m, Score(form, name).Maximum);
			}
		}

		[Fact]
		public void StartsWith25PointsAndEveryScoreAt8()
		{
			using(MainForm form = new MainForm())
			{
				Assert.True(Method(form, "radioPointMethod3").Checked);
				Assert.Equal("25", Remaining(form));
				AssertAllScoresReset(form);
			}
		}

		[Fact]
		public void ChoosingAMethodLoadsItsBudgetAndResetsSpentScores()
		{
			string[] methods = { "radioPointMethod", "radioPointMethod2", "radioPointMethod3", "radioPointMethod4", "radioPointMethod5" };
			string[] budgets = { "15", "22", "25", "28", "32" };
			using(MainForm form = new MainForm())
			{
				for(int i = 0; i < methods.Length; i++)
				{
					// Wisdom is raised before each switch so that the reset is visible every
					// round.
					Raise(Score(form, "udWisdom"), 12);
					Method(form, methods[i]).Checked = true;
					Assert.Equal(budgets[i], Remaining(form));
					AssertAllScoresReset(form);
				}
			}
		}

		[Fact]
		public void RaisingCostsByTheScoreReachedAndLoweringRefundsByTheScoreLeft()
		{
			// These are the points left under the 32 budget at scores 8 to 18: scores 9 to 14 cost
			// 1 each, 15 and 16 cost 2, and 17 and 18 cost 3, so going from 8 to 18 spends 16.
			string[] afterEachStep = { "32", "31", "30", "29", "28", "27", "26", "24", "22", "19", "16" };
			using(MainForm form = new MainForm())
			{
				Method(form, "radioPointMethod5").Checked = true;
				foreach(string name in Scores)
				{
					NumericUpDown score = Score(form, name);
					for(int step = 1; step <= 10; step++)
					{
						score.UpButton();
						Assert.Equal(afterEachStep[step], Remaining(form));
					}
					// Walking back down the same table checks that each refund equals the cost of
					// the step it undoes, and ending at 8 restores 32 for the next score.
					for(int step = 9; step >= 0; step--)
					{
						score.DownButton();
						Assert.Equal(afterEachStep[step], Remaining(form));
					}
					Assert.Equal(8m, score.Value);
				}
			}
		}

		[Fact]
		public void AScoreStopsWhereItsNextStepCostsMoreThanIsLeft()
		{
			using(MainForm form = new MainForm())
			{
				Method(form, "radioPointMethod").Checked = true;
				foreach(string name in Scores)
				{
					NumericUpDown score = Score(form, name);
					// With 15 points, going from 8 to 17 costs 6+4+3 = 13 and leaves 2, while 18
					// would cost 3, so the score stops at 17.
					Raise(score, 18);
					Assert.Equal(17m, score.Value);
					Assert.Equal("2", Remaining(form));
					while(score.Value > 8)
					{
						score.DownButton();
					}
				}

				NumericUpDown strength = Score(form, "udStrength");
				Raise(strength, 14);
				NumericUpDown dexterity = Score(form, "udDexterity");
				Raise(dexterity, 13);
				Raise(Score(form, "udConstitution"), 11);
				// Raising to 14, 13 and 11 costs 6, 5 and 3, which is 14 in all and leaves 1.
				// Strength's step to 15 costs 2 and is refused, but Dexterity's step to 14 costs
				// only 1.
				Assert.Equal("1", Remaining(form));
				strength.UpButton();
				Assert.Equal(14m, strength.Value);
				Assert.Equal("1", Remaining(form));
				dexterity.UpButton();
				Assert.Equal(14m, dexterity.Value);
				Assert.Equal("0", Remaining(form));
			}
		}

		[Fact]
		public void WithNothingLeftNoScoreRisesUntilOneIsLowered()
		{
			using(MainForm form = new MainForm())
			{
				Method(form, "radioPointMethod").Checked = true;
				Raise(Score(form, "udStrength"), 14);
				Raise(Score(form, "udDexterity"), 14);
				Raise(Score(form, "udConstitution"), 11);
				// Spending 6+6+3 uses all 15 points, so every score's Maximum drops to its current
				// value.
				Assert.Equal("0", Remaining(form));
				foreach(string name in Scores)
				{
					Assert.Equal(Score(form, name).Value, Score(form, name).Maximum);
				}

				// Lowering Constitution refunds 1 for its step to 11, and Charisma then spends
				// that point on reaching 9.
				Score(form, "udConstitution").DownButton();
				Assert.Equal("1", Remaining(form));
				Score(form, "udCharisma").UpButton();
				Assert.Equal(9m, Score(form, "udCharisma").Value);
				Assert.Equal("0", Remaining(form));
			}
		}

		[Fact]
		public void NoScoreGoesBelow8AndTryingCostsNothing()
		{
			using(MainForm form = new MainForm())
			{
				Score(form, "udWisdom").DownButton();
				Assert.Equal(8m, Score(form, "udWisdom").Value);
				Assert.Equal("25", Remaining(form));
			}
		}
	}
}
