/*
 * Maps account features to one product type by testing their branch ids against fixed feature sets
 * in a fixed order. Each FeatureSet matches when all its required branches are present and none of
 * its excluded ones are. The first match wins, so the order decides cases where two sets both
 * match. A null or empty input, or one matching no set, throws ArgumentException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Zalterix.ProductRegistration.Data;

namespace Zalterix.Object;

public static class ProductAccountFeatureExtensions
{
	/// <summary>
	/// Note that this is not an efficient implementation, but should not matter since we probably only need to call it once per session.
	/// </summary>
	public static ChromaProductType ToChromaProductType(this ProductAccountFeature[]? productAccountFeatures)
	{
		// Each FeatureId is cast straight to ProductAccount.Branches, and duplicates collapse into
		// the set. A null array is treated as empty.
		var branches =
			(productAccountFeatures ?? Array.Empty<ProductAccountFeature>()).Select(feature =>
				(ProductAccount.Branches)feature.FeatureId)
			.ToHashSet();

		if (branches.Count is 0) throw new ArgumentException("Feature set of zero length could not be mapped to a product key type", nameof(productAccountFeatures));

		// Demo is tested before InkViewOnly. For example {CxF, InkViewOnly} satisfies both sets,
		// yet it returns ChromaQA here.
		if (DemoFeatureSet.Match(branches))
		{
			return ChromaProductType.ChromaQA;
		}
		
		if (MatchFeatureSet.Match(branches))
		{
			return ChromaProductType.Lite;
		}

		if (ChromaFeatureSet.Match(branches))
		{
			return ChromaProductType.ChromaQA;
		}

		if (InkViewOnlyFeatureSet.Match(branches))
		{
			return ChromaProductType.Ink_ViewOnly;
		}

		if (BrandConnectorFeatureSet.Match(branches))
		{
			return ChromaProductType.BrandConnector;
		}

		// For {Ink, InkViewOnly}, the InkViewOnly set fails because it excludes Ink, and this set
		// matches. {Ink} alone matches nothing and throws, because InkViewOnly is also required
		// here.
		if (InkFeatureSet.Match(branches))
		{
			return ChromaProductType.Ink;
		}

		throw new ArgumentException("Feature set could not be mapped to a product key type", nameof(productAccountFeatures));


	}

	/// <summary>
	/// Pairs a required set with an excluded set; branches in neither set are ignored. For example,
	/// CxF added to the Chroma set's five required branches still matches.
	/// </summary>
	private readonly struct FeatureSet
	{
		private readonly HashSet<ProductAccount.Branches> _required;
		private readonly HashSet<ProductAccount.Branches> _exclude;

		public FeatureSet(HashSet<ProductAccount.Branches> required, HashSet<ProductAccount.Branches> exclude)
		{
			_required = required;
			_exclude = exclude;
		}

		public bool Match(HashSet<ProductAccount.Branches> branches)
		{
			return _required.IsSubsetOf(branches) && !_exclude.Overlaps(branches);
		}
	}

	private static readonly FeatureSet DemoFeatureSet = new FeatureSet(new(){ProductAccount.Branches.CxF},
		new(){
			ProductAccount.Branches.QA, 
			ProductAccount.Branches.Ink, 
			ProductAccount.Branches.BrandConnector,
			ProductAccount.Branches.BT1256,
			ProductAccount.Branches.PantoneLIVE,
			ProductAccount.Branches.Match
		});
	
	/// <summary>
	/// All five of QA, Ink, BrandConnector, BT1256 and PantoneLIVE are needed. A set missing any of
	/// them falls through to the later checks.
	/// </summary>
	private static readonly FeatureSet ChromaFeatureSet = new FeatureSet(new(){ProductAccount.Branches.QA, ProductAccount.Branches.Ink, ProductAccount.Branches.BrandConnector,
	ProductAccount.Branches.BT1256,
	ProductAccount.Branches.PantoneLIVE}, new(){ProductAccount.Branches.Match});
	
	private static readonly FeatureSet InkViewOnlyFeatureSet = new FeatureSet(new(){ProductAccount.Branches.InkViewOnly},
		new(){
			ProductAccount.Branches.QA, 
			ProductAccount.Branches.Ink, 
			ProductAccount.Branches.BrandConnector,
			ProductAccount.Branches.BT1256,
			ProductAccount.Branches.PantoneLIVE,
			ProductAccount.Branches.Match
		});
	
	private static readonly FeatureSet InkFeatureSet = new FeatureSet(new(){ProductAccount.Branches.InkViewOnly, ProductAccount.Branches.Ink}, new(){
		ProductAccount.Branches.QA, 
		ProductAccount.Branches.BrandConnector,
		ProductAccount.Branches.BT1256,
		ProductAccount.Branches.PantoneLIVE,
		ProductAccount.Branches.Match
	});

	/// <summary>
	/// Needs both BrandConnector and BT1256. Any Ink, InkViewOnly, QA, PantoneLIVE or Match branch
	/// rules this set out.
	/// </summary>
	private static readonly FeatureSet BrandConnectorFeatureSet = new FeatureSet(new(){ProductAccount.Branches.BrandConnector, ProductAccount.Branches.BT1256}, new(){
		ProductAccount.Branches.InkViewOnly,
	ProductAccount.Branches.Ink,
		ProductAccount.Branches.QA, 
	ProductAccount.Branches.PantoneLIVE,
		ProductAccount.Branches.Match
	});
	
	/// <summary>
	/// Needs Ink, Match and InkViewOnly together. This set is checked before Chroma, which itself
	/// excludes Match.
	/// </summary>
	private static readonly FeatureSet MatchFeatureSet = new FeatureSet(new(){ProductAccount.Branches.Ink, ProductAccount.Branches.Match, ProductAccount.Branches.InkViewOnly}, new(){ProductAccount.Branches.QA, ProductAccount.Branches.BrandConnector, ProductAccount.Branches.BT1256, ProductAccount.Branches.PantoneLIVE});
}
