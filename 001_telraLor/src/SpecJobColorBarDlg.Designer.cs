namespace telraLor
{
	partial class SpecJobColorBarDlg
	{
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

		public void UpdateScoreCardFromColorBar(ref Zalterix.Object.Job job)
		{
			if (!substrateDECheckBox.Checked && job.ScoreWeights.DeltaE_Substrates > 0)
			{
				int numActiveMetrics = job.ScoreWeights.FindNumberOfActiveMetrics();
				if (numActiveMetrics > 1)
				{
					double tmp = job.ScoreWeights.DeltaE_Substrates / (numActiveMetrics - 1);
					job.ScoreWeights.DeltaE_Substrates = 0;
					job.ScoreWeights.AddWeightToActiveMetrics(tmp);
				}
				else
					job.ScoreWeights.DeltaE_Substrates = 0;
			}
			if (!processSolidsDECheckBox.Checked && job.ScoreWeights.Process_DeltaE_Solids > 0)
			{
				int numActiveMetrics = job.ScoreWeights.FindNumberOfActiveMetrics();
				if (numActiveMetrics > 1)
				{
					double tmp = job.ScoreWeights.Process_DeltaE_Solids / (numActiveMetrics - 1);
					job.ScoreWeights.Process_DeltaE_Solids = 0;
					job.ScoreWeights.AddWeightToActiveMetrics(tmp);
				}
				else
					job.ScoreWeights.Process_DeltaE_Solids = 0;
			}
			if (!spotSolidsDECheckBox.Checked && job.ScoreWeights.Spot_DeltaE_Solids > 0)
			{
				int numActiveMetrics = job.ScoreWeights.FindNumberOfActiveMetrics();
				if (numActiveMetrics > 1)
				{
					double tmp = job.ScoreWeights.Spot_DeltaE_Solids / (numActiveMetrics - 1);
					job.ScoreWeights.Spot_DeltaE_Solids = 0;
					job.ScoreWeights.AddWeightToActiveMetrics(tmp);
				}
				else
					job.ScoreWeights.Spot_DeltaE_Solids = 0;
			}
			if (!processSolidsDDCheckBox.Checked && job.ScoreWeights.Process_DeltaD_Solids > 0)
			{
				int numActiveMetrics = job.ScoreWeights.FindNumberOfActiveMetrics();
				if (numActiveMetrics > 1)
				{
					double tmp = job.ScoreWeights.Process_DeltaD_Solids / (numActiveMetrics - 1);
					job.ScoreWeights.Process_DeltaD_Solids = 0;
					job.ScoreWeights.AddWeightToActiveMetrics(tmp);
				}
				else
					job.ScoreWeights.Process_DeltaD_Solids = 0;
			}
			if (!spotSolidsDDCheckBox.Checked && job.ScoreWeights.Spot_DeltaD_Solids > 0)
			{
				int numActiveMetrics = job.ScoreWeights.FindNumberOfActiveMetrics();
				if (numActiveMetrics > 1)
				{
					double tmp = job.ScoreWeights.Spot_DeltaD_Solids / (numActiveMetrics - 1);
					job.ScoreWeights.Spot_DeltaD_Solids = 0;
					job.ScoreWeights.AddWeightToActiveMetrics(tmp);
				}
				else
					job.ScoreWeights.Spot_DeltaD_Solids = 0;
			}
			if (!tintsTVICheckBox.Checked && job.ScoreWeights.TVI25_Tints > 0)
			{
				int numActiveMetrics = job.ScoreWeights.FindNumberOfActiveMetrics();
				if (numActiveMetrics > 1)
				{
					double tmp = job.ScoreWeights.TVI25_Tints / (numActiveMetrics - 1);
					job.ScoreWeights.TVI25_Tints = 0;
					job.ScoreWeights.AddWeightToActiveMetrics(tmp);
				}
				else
					job.ScoreWeights.TVI25_Tints = 0;
			}
			if (!tintsTVICheckBox.Checked && job.ScoreWeights.TVI50_Tints > 0)
			{
				int numActiveMetrics = job.ScoreWeights.FindNumberOfActiveMetrics();
				if (numActiveMetrics > 1)
				{
					double tmp = job.ScoreWeights.TVI50_Tints / (numActiveMetrics - 1);
					job.ScoreWeights.TVI50_Tints = 0;
					job.ScoreWeights.AddWeightToActiveMetrics(tmp);
				}
				else
					job.ScoreWeights.TVI50_Tints = 0;
			}
			if (!tintsTVICheckBox.Checked && job.ScoreWeights.TVI75_Tints > 0)
			{
				int numActiveMetrics = job.ScoreWeights.FindNumberOfActiveMetrics();
				if (numActiveMetrics > 1)
				{
					double tmp = job.ScoreWeights.TVI75_Tints / (numActiveMetrics - 1);
					job.ScoreWeights.TVI75_Tints = 0;
					job.ScoreWeights.AddWeightToActiveMetrics(tmp);
				}
				else
					job.ScoreWeights.TVI75_Tints = 0;
			}
			if (!tintsMTSCheckBox.Checked && job.ScoreWeights.MidToneSpread_Tints > 0)
			{
				int numActiveMetrics = job.ScoreWeights.FindNumberOfActiveMetrics();
				if (numActiveMetrics > 1)
				{
					double tmp = job.ScoreWeights.MidToneSpread_Tints / (numActiveMetrics - 1);
					job.ScoreWeights.MidToneSpread_Tints = 0;
					job.ScoreWeights.AddWeightToActiveMetrics(tmp);
				}
				else
					job.ScoreWeights.MidToneSpread_Tints = 0;
			}
			if (!overprintsDECheckBox.Checked && job.ScoreWeights.DeltaE_Overprints > 0)
			{
				int numActiveMetrics = job.ScoreWeights.FindNumberOfActiveMetrics();
				if (numActiveMetrics > 1)
				{
					double tmp = job.ScoreWeights.DeltaE_Overprints / (numActiveMetrics - 1);
					job.ScoreWeights.DeltaE_Overprints = 0;
					job.ScoreWeights.AddWeightToActiveMetrics(tmp);
				}
				else
					job.ScoreWeights.DeltaE_Overprints = 0;
			}
			if (!overprintsTrapCheckBox.Checked && job.ScoreWeights.TrapPercent_Overprints > 0)
			{
				int numActiveMetrics = job.ScoreWeights.FindNumberOfActiveMetrics();
				if (numActiveMetrics > 1)
				{
					double tmp = job.ScoreWeights.TrapPercent_Overprints / (numActiveMetrics - 1);
					job.ScoreWeights.TrapPercent_Overprints = 0;
					job.ScoreWeights.AddWeightToActiveMetrics(tmp);
				}
				else
					job.ScoreWeights.TrapPercent_Overprints = 0;
			}
			if (!grayBalanceDECheckBox.Checked && job.ScoreWeights.DeltaE_GrayBals > 0)
			{
				int numActiveMetrics = job.ScoreWeights.FindNumberOfActiveMetrics();
				if (numActiveMetrics > 1)
				{
					double tmp = job.ScoreWeights.DeltaE_GrayBals / (numActiveMetrics - 1);
					job.ScoreWeights.DeltaE_GrayBals = 0;
					job.ScoreWeights.AddWeightToActiveMetrics(tmp);
				}
				else
					job.ScoreWeights.DeltaE_GrayBals = 0;
			}
			if (!g7LCHCheckBox.Checked && job.ScoreWeights.Avg_CMY_deltaCh_G7 > 0)
			{
				int numActiveMetrics = job.ScoreWeights.FindNumberOfActiveMetrics();
				if (numActiveMetrics > 1)
				{
					double tmp = job.ScoreWeights.Avg_CMY_deltaCh_G7 / (numActiveMetrics - 1);
					job.ScoreWeights.Avg_CMY_deltaCh_G7 = 0;
					job.ScoreWeights.AddWeightToActiveMetrics(tmp);
				}
				else
					job.ScoreWeights.Avg_CMY_deltaCh_G7 = 0;
			}
			if (!g7LCHCheckBox.Checked && job.ScoreWeights.Avg_CMY_deltaL_G7 > 0)
			{
				int numActiveMetrics = job.ScoreWeights.FindNumberOfActiveMetrics();
				if (numActiveMetrics > 1)
				{
					double tmp = job.ScoreWeights.Avg_CMY_deltaL_G7 / (numActiveMetrics - 1);
					job.ScoreWeights.Avg_CMY_deltaL_G7 = 0;
					job.ScoreWeights.AddWeightToActiveMetrics(tmp);
				}
				else
					job.ScoreWeights.Avg_CMY_deltaL_G7 = 0;
			}
			if (!g7LCHCheckBox.Checked && job.ScoreWeights.Avg_K_deltaL_G7 > 0)
			{
				int numActiveMetrics = job.ScoreWeights.FindNumberOfActiveMetrics();
				if (numActiveMetrics > 1)
				{
					double tmp = job.ScoreWeights.Avg_K_deltaL_G7 / (numActiveMetrics - 1);
					job.ScoreWeights.Avg_K_deltaL_G7 = 0;
					job.ScoreWeights.AddWeightToActiveMetrics(tmp);
				}
				else
					job.ScoreWeights.Avg_K_deltaL_G7 = 0;
			}
			if (!g7LCHCheckBox.Checked && job.ScoreWeights.Max_CMY_deltaCh_G7 > 0)
			{
				int numActiveMetrics = job.ScoreWeights.FindNumberOfActiveMetrics();
				if (numActiveMetrics > 1)
				{
					double tmp = job.ScoreWeights.Max_CMY_deltaCh_G7 / (numActiveMetrics - 1);
					job.ScoreWeights.Max_CMY_deltaCh_G7 = 0;
					job.ScoreWeights.AddWeightToActiveMetrics(tmp);
				}
				else
					job.ScoreWeights.Max_CMY_deltaCh_G7 = 0;
			}
			if (!g7LCHCheckBox.Checked && job.ScoreWeights.Max_CMY_deltaL_G7 > 0)
			{
				int numActiveMetrics = job.ScoreWeights.FindNumberOfActiveMetrics();
				if (numActiveMetrics > 1)
				{
					double tmp = job.ScoreWeights.Max_CMY_deltaL_G7 / (numActiveMetrics - 1);
					job.ScoreWeights.Max_CMY_deltaL_G7 = 0;
					job.ScoreWeights.AddWeightToActiveMetrics(tmp);
				}
				else
					job.ScoreWeights.Max_CMY_deltaL_G7 = 0;
			}
			if (!g7LCHCheckBox.Checked && job.ScoreWeights.Max_K_deltaL_G7 > 0)
			{
				int numActiveMetrics = job.ScoreWeights.FindNumberOfActiveMetrics();
				if (numActiveMetrics > 1)
				{
					double tmp = job.ScoreWeights.Max_K_deltaL_G7 / (numActiveMetrics - 1);
					job.ScoreWeights.Max_K_deltaL_G7 = 0;
					job.ScoreWeights.AddWeightToActiveMetrics(tmp);
				}
				else
					job.ScoreWeights.Max_K_deltaL_G7 = 0;
			}
		}

		private void refreshReportStatusInPatchPanel()
		{
			var patchControls = patchPanel.GetPatchControls();
			foreach (var pc in patchControls)
			{
				pc.IsReported = isPatchReported(pc.Patch);
			}
			patchPanel.Refresh();
		}

		private System.Collections.Generic.List<System.Windows.Forms.CheckBox> findMetricsCheckBoxesForPatch(Zalterix.Object.Patch patch)
		{
			var res = new System.Collections.Generic.List<System.Windows.Forms.CheckBox>();
			if (patch == null)
				return res;
			switch (patch.PatchType)
			{
				case Zalterix.Object.PatchType.PATCH_TYPE_SOLIDS:
					if (patch.IsSpot())
					{
						res.Add(spotSolidsDDCheckBox);
						res.Add(spotSolidsDECheckBox);
					}
					else
					{
						res.Add(processSolidsDDCheckBox);
						res.Add(processSolidsDECheckBox);
					}
					break;

				case Zalterix.Object.PatchType.PATCH_TYPE_TINTS:
					res.Add(tintsTVICheckBox);
					if (patch.IsMTS())
						res.Add(tintsMTSCheckBox);
					break;

				case Zalterix.Object.PatchType.PATCH_TYPE_OVERPRINTS:
					res.Add(overprintsDECheckBox);
					res.Add(overprintsTrapCheckBox);
					break;
				case Zalterix.Object.PatchType.PATCH_TYPE_GRAYBAL:
					res.Add(grayBalanceDECheckBox);
					res.Add(g7LCHCheckBox);
					break;
				case Zalterix.Object.PatchType.PATCH_TYPE_SUBSTRATE:
					res.Add(substrateDECheckBox);
					break;
			}
			return res;
		}

		private bool isPatchReported(Zalterix.Object.Patch patch)
		{
			if (patch != null)
			{
				var cbs = findMetricsCheckBoxesForPatch(patch);
				foreach (var cb in cbs)
				{
					if (cb != null && cb.Checked)
						return true;
				}
			}
			return false;
		}

		private void MetricsCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			refreshReportStatusInPatchPanel();
		}

		private bool hasMTSPatch(Zalterix.Object.Patch[] patches)
		{
			foreach (var p in patches)
			{
				if (p != null)
				{
					if (p.IsMTS())
						return true;
				}
			}
			return false;
		}

		private void refreshVisibleReportingMetrics(Zalterix.Object.Patch[] patches)
		{
			// Substrates
			var indSubstrate = System.Array.FindIndex(patches, p => (p.PatchType == Zalterix.Object.PatchType.PATCH_TYPE_SUBSTRATE));
			bool flag_substrate = (indSubstrate != -1);
			substrateRow.Visible = flag_substrate;

			// Solids
			var indSolidProcess = System.Array.FindIndex(patches, p => (p.PatchType == Zalterix.Object.PatchType.PATCH_TYPE_SOLIDS && (p.IsSpot() == false)));
			bool flag_solidProcess = (indSolidProcess != -1);
			var indSolidSpot = System.Array.FindIndex(patches, p => (p.PatchType == Zalterix.Object.PatchType.PATCH_TYPE_SOLIDS && (p.IsSpot() == true)));
			bool flag_solidSpot = (indSolidSpot != -1);
			solidsRow.Visible = flag_solidProcess || flag_solidSpot;

			adjustSolidsRowVisibility(patches);

			// Tints
			var indTint = System.Array.FindIndex(patches, p => (p.PatchType == Zalterix.Object.PatchType.PATCH_TYPE_TINTS));
			bool flag_tint = (indTint != -1);
			tintsRow.Visible = flag_tint;
			bool igotMTSPatch = hasMTSPatch(patches);
			tintsMTSCheckBox.Visible = igotMTSPatch;

			// Overprints
			var indOver = System.Array.FindIndex(patches, p => (p.PatchType == Zalterix.Object.PatchType.PATCH_TYPE_OVERPRINTS));
			bool flag_over = (indOver != -1);
			overprintsRow.Visible = flag_over;

			// Gray Balances
			var indGrayBalance = System.Array.FindIndex(patches, p => (p.PatchType == Zalterix.Object.PatchType.PATCH_TYPE_GRAYBAL));
			bool flag_grayBalance = (indGrayBalance != -1);
			grayBalanceRow.Visible = flag_grayBalance;
		}

		private void adjustSolidsRowVisibility(Zalterix.Object.Patch[] patches)
		{
			/* store original location of controls */
			System.Drawing.Point loc_solidLabel = solidSpotsLabel.Location;
			System.Drawing.Point loc_solidDE = spotSolidsDECheckBox.Location;
			System.Drawing.Point loc_solidDD = spotSolidsDDCheckBox.Location;
			bool procSolidHidden = false;

			var indSolidProcess = System.Array.FindIndex(patches, p => (p.PatchType == Zalterix.Object.PatchType.PATCH_TYPE_SOLIDS && (p.IsSpot() == false)));
			bool flag_solidProcess = (indSolidProcess != -1);
			if (flag_solidProcess)
			{
				solidsProcessLabel.Show();
				processSolidsDECheckBox.Show();
				processSolidsDDCheckBox.Show();
			}
			else
			{
				solidsProcessLabel.Hide();
				processSolidsDECheckBox.Hide();
				processSolidsDDCheckBox.Hide();
				procSolidHidden = true;
			}

			bool spotSolidHidden = false;
			var indSolidSpot = System.Array.FindIndex(patches, p => (p.PatchType == Zalterix.Object.PatchType.PATCH_TYPE_SOLIDS && (p.IsSpot() == true)));
			bool flag_solidSpot = (indSolidSpot != -1);
			if (flag_solidSpot)
			{
				solidSpotsLabel.Show();
				spotSolidsDECheckBox.Show();
				spotSolidsDDCheckBox.Show();
			}
			else
			{
				solidSpotsLabel.Hide();
				spotSolidsDECheckBox.Hide();
				spotSolidsDDCheckBox.Hide();
				spotSolidHidden = true;
			}

			if ((spotSolidHidden && !procSolidHidden) || (!spotSolidHidden && procSolidHidden))
				solidsRow.Height = 28;
			else
				solidsRow.Height = 56;

			if (!spotSolidHidden && procSolidHidden)
			{
				solidSpotsLabel.Location = solidsProcessLabel.Location;
				spotSolidsDECheckBox.Location = processSolidsDECheckBox.Location;
				spotSolidsDDCheckBox.Location = processSolidsDDCheckBox.Location;
			}
			else
			{
				solidSpotsLabel.Location = new System.Drawing.Point(solidsProcessLabel.Location.X, solidsProcessLabel.Location.Y + 26);
				spotSolidsDECheckBox.Location = new System.Drawing.Point(processSolidsDECheckBox.Location.X, processSolidsDECheckBox.Location.Y + 26);
				spotSolidsDDCheckBox.Location = new System.Drawing.Point(processSolidsDDCheckBox.Location.X, processSolidsDDCheckBox.Location.Y + 26);
			}
		}
	}
}
