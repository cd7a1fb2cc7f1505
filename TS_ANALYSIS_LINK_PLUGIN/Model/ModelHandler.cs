/*
 * Links a Tekla Structures model and its analysis model with an external solver's model. The
 * constructor binds to the named analysis model. CreateActualModel reads nodes, bars, plates,
 * loads and rigid links into actualModel, and CreateExternalModel parses the solver's result file
 * into externalModel. The Get... comparison methods pair the two models' elements, nodes and loads
 * by plugin ID and return what differs. The Update..., Insert... and Delete... methods write
 * accepted differences back to Tekla and tag touched parts with a status user attribute whose name
 * depends on exportFormat. Both models must be loaded before any comparison.
 * UpdateMemberChangesByMemberId and UpdatePlateChangesByPlateId commit on their own, while the
 * other write methods leave that to Commit.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Tekla.Structures;
using Tekla.Structures.Analysis;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;
using Tekla.Structures.Model.UI;
using TS_ANALYSIS_LINK_PLUGIN.Handler;
using TS_ANALYSIS_LINK_PLUGIN.Util;
using TS_ANALYSIS_LINK_PLUGIN.Model.ProfileManagement;
using TS_ANALYSIS_LINK_PLUGIN.ValueObject;
using System.Globalization;
using TS_ANALYSIS_LINK_PLUGIN.Model.Parser;
using LoadGroup = TS_ANALYSIS_LINK_PLUGIN.ValueObject.LoadGroup;
using Material = TS_ANALYSIS_LINK_PLUGIN.ValueObject.Material;

namespace TS_ANALYSIS_LINK_PLUGIN.Model {
	/// <summary>
	/// Classe che racchiude le informazioni del modello attuale, e permette di caricarle nell'estensione
	/// Si occupa inoltre di aggiornare e inserire le modifiche all'interno del modello stesso
	/// </summary>
	public class ModelHandler {

		public const string STEEL_UNDEFINED = "Steel_Undefined";
		public const string CONCRETE_UNDEFINED = "Concrete_Undefined";
		public const double STEEL_MATERIAL_THRESHOLD = 50000; //Modulo elastico minimo per definire un materiale 

		/// <summary>
		/// Name of the user attribute that holds the warping flag. CreateSectionForMember reads it,
		/// treating YES in any letter case as on, and UpdateMemberChangesByMemberId writes YES or
		/// NO when the flag flips between the original and the new profile.
		/// </summary>
		public const string WARPING_EFFECT_UDA = "TS_warp";

		/// <summary>
		/// Values written to the status user attribute by SetStatusAttributeToNew,
		/// SetStatusAttributeToModified and SetStatusAttributeToDeleted; ClearStatusAttribute
		/// writes an empty string instead.
		/// </summary>
		public const string STATUS_NEW = "New";
		public const string STATUS_MODIFIED = "Modified";
		public const string STATUS_DELETED = "Deleted";

		/// <summary>
		/// Switches set by the caller. manageOffset is read in AcquireElements: when it is false,
		/// every section read from Tekla gets MIDDLE plane and depth positions.
		/// </summary>
		private bool manageOffset;
		private bool manageLoads;
		private bool managePlates;
		private bool manageSectionOffset;
		private bool manageRigidLink;
		/// <summary>
		/// Starts as ND. TSM chooses the TSM status attribute and turns on reading and writing of
		/// the external GUID attribute. Any other value uses the other status attribute.
		/// ExportFormatHandler also uses it to pick the result file extension and to decide whether
		/// plate thicknesses are kept apart by material.
		/// </summary>
		private ExportFormatEnum exportFormat;

		private string analysisModelName;
		private string analysisApplicationName;
		private string modelName;
		private string modelPath;

		private bool merge;
		/// <summary>
		/// actualModel is rebuilt by each CreateActualModel call from the current Tekla analysis
		/// model. externalModel is whatever the parser returned on the last CreateExternalModel
		/// call, so it can be null.
		/// </summary>
		private AnalysisDesignModel actualModel;
		private AnalysisDesignModel externalModel;

		/// <summary>
		/// Handles to the open Tekla model, the analysis model selected by name, and the analysis
		/// API. Every read and write below goes through one of them.
		/// </summary>
		private Tekla.Structures.Model.Model model;
		private AnalysisModel analysisModel;
		private Analysis analysis;

		/// <summary>
		/// Set once in the constructor from the analysis model's member axis location; true only
		/// for NEUTRAL_AXIS.
		/// </summary>
		private bool useNeutralAxis = false;

		//Mappa Carichi di Tekla
		private Dictionary<Tekla.Structures.Model.LoadGroup, AnalysisLoadGroup> map2AnalysisLoadGroup = new Dictionary<Tekla.Structures.Model.LoadGroup, AnalysisLoadGroup>();
		/// <summary>
		/// Added to each analysis area's label number to form plate IDs in CreatePlate, so area
		/// label 5 becomes plate ID 10005.
		/// </summary>
		private int plateIndexAddingValue = 10000;

		//Materiali Acciaio e Cls di default
		private string steelMaterialCode;
		private string concreteMaterialCode;
		//Tipo di sezone di default
		private string sectionCode;

		//Lingua TS
		private string language;

		//Numero dei carichi inserito per nome inserito come soluzione ai loadgroup che vengono reinseriti su nuovo modello
		// richiede la pulizia della lista prima di inserire/aggiornare i carichi
		private Dictionary<string, Tekla.Structures.Model.LoadGroup> teklaLoadGroupInsertedByName = new Dictionary<string, Tekla.Structures.Model.LoadGroup>(); 

		//GUID esterno del modello
		private string externalGuidUDA;

		/// <summary>
		///  Constructor della classe
		/// </summary>
		public ModelHandler(string analysisApplicationName, string analysisModelName) {
			// Defaults are loads and offsets off, format ND and merge off. Merge is overwritten a
			// few lines below from the analysis model's UseModelMerge.
			this.manageLoads = false;
			this.manageOffset = false;

			this.exportFormat = ExportFormatEnum.ND;

			this.analysisModelName = analysisModelName;
			this.analysisApplicationName = analysisApplicationName;
			this.merge = false;

			// Resets the work plane to the global one so coordinates read and written later are
			// global. InsertNewMemberLoads saves whatever plane is current and restores it at its
			// end.
			model=new Tekla.Structures.Model.Model();
			this.model.GetWorkPlaneHandler().SetCurrentTransformationPlane(new TransformationPlane());
			analysisModel = new AnalysisModel();
            analysisModel.AnalysisModelName = analysisModelName;
            // Selecting by name loads the analysis model's properties, which the axis location
            // check, the merge flag and the later AnalysisNodes and AnalysisParts enumerations
            // read.
            analysisModel.Select();

			//carico il sistema di assi
			if (analysisModel.MemberAxislocation == AnalysisModel.AxisLocationEnum.NEUTRAL_AXIS)
            {
				useNeutralAxis = true;
            }
            else
            {
				useNeutralAxis = false;
			}

			analysis = new Analysis();

			// GetInfo is the first call that needs a live model connection. Any failure is
			// rethrown as ApplicationException.SystemException with key ex.TEKLA_NOT_CONNECTED, so
			// no handler is built without a model name and path.
			try {
				this.modelName = this.model.GetInfo().ModelName;
				this.modelPath = this.model.GetInfo().ModelPath;
			} 
			catch(Exception e) {
				throw new ApplicationException.SystemException("ex.TEKLA_NOT_CONNECTED", e);
			}
			this.merge = analysisModel.UseModelMerge;
			// Stored lower-cased, so callers compare language codes without regard to case.
			this.language = Localization.GetLanguage().ToLower();
		}

		/// <summary>
		/// Getter e Setter
		/// </summary>
		public bool ManageOffset {
			get {
				return manageOffset;
			}
			set {
				manageOffset = value;
			}
		}

		public bool ManageLoads {
			get {
				return manageLoads;
			}
			set {
				manageLoads = value;
			}
		}

		public bool ManagePlates {
			get {
				return managePlates;
			}
			set {
				managePlates = value;
			}
		}

		public bool ManageSectionOffset {
			get {
				return manageSectionOffset;
			}
			set {
				manageSectionOffset = value;
			}
		}

		public bool ManageRigidLink {
			get {
				return manageRigidLink;
			}
			set {
				manageRigidLink = value;
			}
		}

		public string SteelMaterialCode {
			get {
				return steelMaterialCode;
			}
			set {
				steelMaterialCode = value;
			}
		}

		public string ConcreteMaterialCode {
			get {
				return concreteMaterialCode;
			}
			set {
				concreteMaterialCode = value;
			}
		}

		public string SectionCode {
			get {
				return sectionCode;
			}
			set {
				sectionCode = value;
			}
		}

		/// <summary>
		/// Set this before CreateActualModel and CreateExternalModel. It picks the result file
		/// extension, whether plate thicknesses are distinguished by material, whether external
		/// GUIDs are read, and which status attribute the setters write.
		/// </summary>
		public ExportFormatEnum ExportFormat {
			get {
				return exportFormat;
			}
			set {
				exportFormat = value;
			}
		}

		public string AnalysisModelName {
			get {
				return analysisModelName;
			}
		}

		public string AnalysisApplicationName {
			get {
				return analysisApplicationName;
			}
		}

		/// <summary>
		/// The constructor overwrites it from the analysis model; the setter lets callers change it
		/// afterward.
		/// </summary>
		public bool Merge {
			get {
				return merge;
			}
			set {
				merge = value;
			}
		}

		public AnalysisDesignModel ActualModel {
			get {
				return actualModel;
			}
		}

		public AnalysisDesignModel ExternalModel {
			get {
				return externalModel;
			}
		}

		public string ModelPath {
			get {
				return modelPath;
			}
		}

		public string ModelName {
			get {
				return modelName;
			}
		}

		public bool UseNeutralAxis {
			get {
				return useNeutralAxis;
			}
		}

		public string Language {
			get {
				return this.language;
			}
		}

		/// <summary>
		/// Name of the user attribute that holds external GUIDs. AcquireElements reads it only for
		/// TSM and only when it is not empty; SetGuidAttributeToNew writes it on objects inserted
		/// under TSM.
		/// </summary>
		public string ExternalGuidUDA {
			get {
				return this.externalGuidUDA;
			}
			set {
				this.externalGuidUDA = value;
			}
		}


		#region Public methods

		/// <summary>
		/// Metodo pubblico che si occupa di caricare il modello attuale all'interno del plugin
		/// </summary>
		public void CreateActualModel() {
			// membersAnalyzed maps analysis member IDs to members as bars are read, so
			// AcquireLoads can turn a load's attached member into a member label. plateThicknessId
			// numbers new thickness definitions from 1 across every plate of this load.
			Dictionary<int, AnalysisMember> membersAnalyzed = new Dictionary<int, AnalysisMember>();
			int plateThicknessId = 1;

			actualModel = new AnalysisDesignModel(this.analysisApplicationName);
			// A fresh Model handle is taken on every call, and the actual model declares mm, N and
			// C as its units.
			this.model = new Tekla.Structures.Model.Model();
			Unit unit = new Unit();
			unit.LengthUnit = LengthUM.LENGTH_UNIT_MM;
			unit.ForceUnit = ForceUM.FORCE_UNIT_N;
			unit.TempUnit = "C";
			this.actualModel.SetUM(unit);
			// The order matters. Elements look nodes up by label. Loads need membersAnalyzed and
			// member lengths from AcquireElements. Rigid links look nodes up too.
			AcquireNodes();
			AcquireElements(ref membersAnalyzed, ref plateThicknessId);
			AcquireLoads(ref membersAnalyzed);
			AcquireRigidLinks();
		}

		/// <summary>
		/// Metodo pubblico che si occupa di caricare il modello esterno
		/// </summary>
		public bool CreateExternalModel(string pathToFile) {
			// The result file is expected in pathToFile, named after the analysis model plus the
			// extension for exportFormat. The parser chosen for this handler reads it, and false
			// means the parser returned no model.
			string fileExtension = ExportFormatHandler.GetFileExtension(exportFormat);
			string filePath = System.IO.Path.Combine(pathToFile, AnalysisModelName + fileExtension);

			IResultFileParser parser = ParserFactory.GetParser(this);
			this.externalModel = parser.ParseResultFile(filePath, this);

			return (externalModel != null);
		}

		/// <summary>
		/// Metodo pubblico che ottiene il valore di moltiplicazione per il sistema di misura
		/// </summary>
		public double GetLengthMultiplierForImport(int externalUnitLength) {
			// Returns a fixed factor per external length code: LENGTH_UNIT_M gives 1000, CM 10, DM
			// 100, KM 1000000, FT and INCH their listed constants, and MM or any unknown code 1.
			switch (externalUnitLength) {
				case LengthUM.LENGTH_UNIT_CM:
					return 10;
				case LengthUM.LENGTH_UNIT_DM:
					return 100;
				case LengthUM.LENGTH_UNIT_FT: // lunghezza ft
					return 3.2808398950131235;
				case LengthUM.LENGTH_UNIT_INCH: // lunghezza in
					return 393.7007874015748;
				case LengthUM.LENGTH_UNIT_KM:
					return 1000000;
				case LengthUM.LENGTH_UNIT_M: // lunghezza m
					return 1000;
				case LengthUM.LENGTH_UNIT_MM: // lunghezza mm
					return 1;
				default:
					return 1; // unità di misura non gestita o non definita
			}
		}

		/// <summary>
		/// Metodo pubblico che ottiene il valore di moltiplicazione per il sistema di misura
		/// </summary>
		public double GetForceMultiplierForExport(int externalForceUnit) {
			// Returns a fixed factor per force code: KN gives 1000, MN 1000000, DN 10, KG 9.81,
			// KIP and LBF 4448, and N, METRICTON or any unknown code 1.
			switch (externalForceUnit) {
				case ForceUM.FORCE_UNIT_DN:
					return 10;
				case ForceUM.FORCE_UNIT_KG:
					return 9.81;
				case ForceUM.FORCE_UNIT_KIP:
					return 4448;
				case ForceUM.FORCE_UNIT_KN:
					return 1000;
				case ForceUM.FORCE_UNIT_LBF:
					return 4448;
				case ForceUM.FORCE_UNIT_METRICTON:
					return 1;
				case ForceUM.FORCE_UNIT_MN:
					return 1000000;
				case ForceUM.FORCE_UNIT_N:
					return 1;
				default:
					return 1; // unità di misura non gestita o non definita
			}
		}

		/// <summary>
		/// Metodo pubblico che ottiene il valore di moltiplicazione per il sistema di misura
		/// </summary>
		public double GetLengthMultiplierForExport(int externalUnitLength) {
			// Holds the same table as GetLengthMultiplierForImport; the direction in the name
			// changes no factor.
			switch (externalUnitLength) {
				case LengthUM.LENGTH_UNIT_CM:
					return 10;
				case LengthUM.LENGTH_UNIT_DM:
					return 100;
				case LengthUM.LENGTH_UNIT_FT: // lunghezza ft
					return 3.2808398950131235;
				case LengthUM.LENGTH_UNIT_INCH: // lunghezza in
					return 393.7007874015748;
				case LengthUM.LENGTH_UNIT_KM:
					return 1000000;
				case LengthUM.LENGTH_UNIT_M: // lunghezza m
					return 1000;
				case LengthUM.LENGTH_UNIT_MM: // lunghezza mm
					return 1;
				default:
					return 1; // unità di misura non gestita o non definita
			}
		}

		/// <summary>
		/// Metodo pubblico che ottiene il valore di moltiplicazione per il sistema di misura
		/// </summary>
		public double GetForceMultiplierForImport(int externalForceUnit) {
			// Holds the same table as GetForceMultiplierForExport.
			switch (externalForceUnit) {
				case ForceUM.FORCE_UNIT_DN:
					return 10;
				case ForceUM.FORCE_UNIT_KG:
					return 9.81;
				case ForceUM.FORCE_UNIT_KIP:
					return 4448;
				case ForceUM.FORCE_UNIT_KN:
					return 1000;
				case ForceUM.FORCE_UNIT_LBF:
					return 4448;
				case ForceUM.FORCE_UNIT_METRICTON:
					return 1;
				case ForceUM.FORCE_UNIT_MN:
					return 1000000;
				case ForceUM.FORCE_UNIT_N:
					return 1;
				default:
					return 1; // unità di misura non gestita o non definita
			}
		}

		/// <summary>
		/// Metodo pubblico che recupera da tutti gli elementi del modello un riferimento ad un oggetto per model id
		/// </summary>
		public List<Member> GetActualMembersByModelID(int modelId) {
			// Linear scan of actualModel. A Tekla part split into several analysis members returns
			// all of them in enumeration order. An unknown ID gives an empty list, which makes the
			// [0] index in UpdateMemberChangesByMemberId throw into that method's catch.
			List<Member> members = new List<Member>();
			IEnumerator<Element> elements = this.actualModel.GetElementsEnumerator();
			while (elements.MoveNext()) {
				Member candidate = elements.Current as Member;
				if (candidate != null && candidate.ModelID == modelId) {
					members.Add(candidate);
				}
			}
			return members;
		}

		public List<Plate> GetActualPlatesByModelID(int modelId) {
			// Same scan for plates; a part with several analysis areas yields one Plate per area.
			List<Plate> plates = new List<Plate>();

			IEnumerator<Element> elements = this.actualModel.GetElementsEnumerator();
			while (elements.MoveNext()) {
				Plate candidate = elements.Current as Plate;
				if (candidate != null && candidate.ModelID == modelId) {
					plates.Add(candidate);
				}
			}

			return plates;
		}

		/// <summary>
		/// Metodo pubblico che recupera tutte le aste che hanno differenze tra modello Tekla e modello del risolutore
		/// </summary>
		public List<MemberChange> GetMemberWithProfileChanged() {
			// Needs both models loaded. Each actual member is paired with the external element
			// that has the same plugin ID. Members with no external counterpart are skipped here;
			// GetNewOrDeletedElements reports them instead.
			Dictionary<int, MemberChange> memberChanges = new Dictionary<int, MemberChange>();
			IEnumerator<Element> elements = this.actualModel.GetElementsEnumerator();
			while (elements.MoveNext()) {
				Element element = elements.Current;
				Member actualMember = element as Member;
				if (actualMember != null) {
					Member externalMember = this.externalModel.GetElementById(element.ID) as Member;
					if (externalMember == null)
						continue;

					double externalCalculatedRotation = externalMember.OffsetRotation;

					//aggiusto i valori restituiti del risolutore rispetto a una nuova regola per il verso della sezione secondo ASD9
					externalCalculatedRotation = ProfileController.NormalizeRotationAngle(externalCalculatedRotation);

					bool newBeta = false;
					double newCalculatedBeta = ProfileController.AdjustBetaAngleByProfile(analysisApplicationName, actualMember.BetaAngle, actualMember, ref newBeta);
					//aggiusto i valori restituiti del risolutore rispetto a una nuova regola per il verso della sezione secondo ASD9
					newCalculatedBeta = ProfileController.NormalizeRotationAngle(newCalculatedBeta);

					//creo una sezione per confronto pronta per il tekla con nome del profilo tedesco e applicando eventuale regola (TO)
					Section tempStartSection = ProfileController.CloneSectionForImport(externalMember.StartSection);
					// The external start section is cloned and renamed to its Tekla profile name
					// by ProfileManager.MapToTekla, using the external material category. This
					// renamed clone is the new profile that MemberChange carries.
					string actualStartSectionName = actualMember.StartSection.Name;
					string newStartSectionName = ProfileManager.MapToTekla(tempStartSection, externalMember.Material.Category);
					tempStartSection.Name = newStartSectionName;

                    Material newMaterial = externalMember.Material;

                    //    profile and material check
                    if (actualStartSectionName != newStartSectionName.Replace("(rov)", string.Empty) || actualMember.Material.Name != newMaterial.Name)
                    {
                        // A change is recorded when the actual start section name differs from the
                        // mapped name with (rov) removed, or when the material names differ. For
                        // example, HEA200 against HEA220(rov) counts as a change, and HEA200
                        // against HEA200(rov) does not. Entries are keyed by actual ID, so a
                        // repeated ID keeps only its last change.
                        if (!memberChanges.ContainsKey(actualMember.ID))
                        {
                            memberChanges.Add(actualMember.ID, null);
                        }

                        memberChanges[actualMember.ID] = new MemberChange(actualMember.ID, externalMember, actualMember, tempStartSection, newMaterial);
                    }
                }
			}
			return new List<MemberChange>(memberChanges.Values);
		}

		/// <summary>
		/// Metodo pubblico che recupera tutte le plate che hanno differenze tra modello Tekla e modello del risolutore
		/// </summary>
		public List<PlateChange> GetPlateWithThicknessChanged() {
			// Flags a plate when its thickness value or material name differs from the external
			// plate with the same ID. For example, 15 against 20 is a change; the thickness offset
			// is not compared.
			Dictionary<int, PlateChange> plateChanges = new Dictionary<int, PlateChange>();
			IEnumerator<Element> elements = this.actualModel.GetElementsEnumerator();
			while (elements.MoveNext()) {
				Element element = elements.Current;
				Plate candidate = element as Plate;

				if (candidate != null) {
					Plate externalCandidate = this.externalModel.GetElementById(element.ID) as Plate;

					if (externalCandidate == null)
						continue;

					if (candidate.Thickness.Value != externalCandidate.Thickness.Value || candidate.Material.Name != externalCandidate.Material.Name) {
						if (!plateChanges.ContainsKey(candidate.ID)) {
							plateChanges.Add(candidate.ID, null);
						}

						plateChanges[candidate.ID] = new PlateChange(candidate.ID, externalCandidate, candidate, externalCandidate.Thickness, externalCandidate.Material);
					}
				}
			}
			return new List<PlateChange>(plateChanges.Values);
		}

		/// <summary>
		/// Metodo pubblico che recupera tutti gli elementi nuovi e cancellati che hanno differenze tra modello Tekla e modello del risolutore
		/// </summary>
		public void GetNewOrDeletedElements(ref List<Element> newElements, ref List<Element> deletedElements) {
			// The ref lists are replaced, not appended to. In the first pass over external
			// elements, an ID missing from actualModel is new. A member whose start or end node ID
			// changed, or a plate with an actual corner missing among the external corners, is
			// listed both as deleted (the actual element) and as new (the external one), so it
			// gets rebuilt.
			newElements = new List<Element>();
			deletedElements = new List<Element>();

			IEnumerator<Element> externalElements = this.externalModel.GetElementsEnumerator();
			while (externalElements.MoveNext()) {
				Element element = externalElements.Current;
				Element actualElement = this.actualModel.GetElementById(element.ID);

				if (actualElement == null) {
					newElements.Add(element);
				} else {
					Member actualMember = actualElement as Member;
					Plate actualPlate = actualElement as Plate;
					if (actualMember != null) {
						Member externalMember = element as Member;
						// Nodes are compared by ID, which is their label number, not by position.
						// Only a different start or end node ID triggers the rebuild.
						if (externalMember.StartNode.ID != actualMember.StartNode.ID || externalMember.EndNode.ID != actualMember.EndNode.ID) {
							deletedElements.Add(actualElement);
							newElements.Add(element);
						}
					}
					if (actualPlate != null) {
						Plate externalPlate = element as Plate;
						bool changed = false;

						List<Point> externalPoints = new List<Point>();
						foreach (Node externalNode in externalPlate.Nodes) {
							externalPoints.Add(new Point(externalNode.X, externalNode.Y, externalNode.Z));
						}

						// Only actual corners are checked against external ones, so a plate that
						// keeps all its corners and gains extra ones is not flagged.
						foreach (Node actualNode in actualPlate.Nodes) {
							Point candidate = new Point(actualNode.X, actualNode.Y, actualNode.Z);
							if (!externalPoints.Contains(candidate)) {
								changed = true;
							}
						}

						if (changed) {
							deletedElements.Add(actualPlate);
							newElements.Add(element);
						}
					}
				}
			}

			// Second pass: every actual element with no external element of the same ID is added
			// to the deleted list.
			IEnumerator<Element> actualElements = this.actualModel.GetElementsEnumerator();
			while (actualElements.MoveNext()) {
				Element element = actualElements.Current;
				Element externalElement = externalModel.GetElementById(element.ID);
				if (externalElement == null) {
					deletedElements.Add(element);
				}
			}
		}

		/// <summary>
		/// Metodo pubblico che recupera tutti i carichi nuovi o cancellati che hanno differenze tra modello Tekla e modello del risolutore
		/// </summary>
		public void GetNewOrDeletedLoads(ref List<MemberLoad> newMemberLoads, ref List<NodalLoad> newNodalLoads, ref List<MemberLoad> deletedMemberLoads, ref List<NodalLoad> deletedNodalLoads) {
			// The four lists are replaced. Member loads are compared per element ID with IsSimilar
			// in both directions. An external load with no similar actual load is new, and an
			// actual load with no similar external load is deleted. Elements only in the external
			// model contribute all their loads as new. Elements only in the actual model are never
			// visited, so their loads appear in neither list.
			newMemberLoads = new List<MemberLoad>();
			newNodalLoads = new List<NodalLoad>();
			deletedMemberLoads = new List<MemberLoad>();
			deletedNodalLoads = new List<NodalLoad>();

			IEnumerator<Element> externalElements = this.externalModel.GetElementsEnumerator();
			while (externalElements.MoveNext()) {
				Element element = externalElements.Current;
				Element actualElement = this.actualModel.GetElementById(element.ID);

				if (actualElement == null) {
					List<MemberLoad> loads = this.externalModel.GetMemberLoadByMember(element.ID);
					foreach (MemberLoad memberLoad in loads) {
						newMemberLoads.Add(memberLoad);
					}
				} else {
					List<MemberLoad> externalLoads = this.externalModel.GetMemberLoadByMember(element.ID);
					List<MemberLoad> actualLoads = this.actualModel.GetMemberLoadByMember(element.ID);

					foreach (MemberLoad externalLoad in externalLoads) {
						bool isNew = true;
						foreach (MemberLoad actualLoad in actualLoads) {
							if (externalLoad.IsSimilar(actualLoad)) {
								isNew = false;
								break;
							}
						}
						if (isNew) {
							newMemberLoads.Add(externalLoad);
						}
					}

					foreach (MemberLoad actualLoad in actualLoads) {
						bool isDeleted = true;
						foreach (MemberLoad externalLoad in externalLoads) {
							if (actualLoad.IsSimilar(externalLoad)) {
								isDeleted = false;
								break;
							}
						}
						if (isDeleted) {
							deletedMemberLoads.Add(actualLoad);
						}
					}
				}
			}

			// Nodal loads follow the same rule per node ID; nodes missing from the actual model
			// contribute all their external loads as new.
			IEnumerator<Node> externalNodes = this.externalModel.GetNodesEnumerator();
			while (externalNodes.MoveNext()) {
				Node node = externalNodes.Current;
				Node actualNode = this.actualModel.GetNodeById(node.ID);

				if (actualNode == null) {
					List<NodalLoad> loads = this.externalModel.GetNodalLoadByNode(node.ID);
					foreach (NodalLoad nodalLoad in loads) {
						newNodalLoads.Add(nodalLoad);
					}
				} else {
					List<NodalLoad> externalLoads = this.externalModel.GetNodalLoadByNode(node.ID);
					List<NodalLoad> actualLoads = this.actualModel.GetNodalLoadByNode(node.ID);

					foreach (NodalLoad externalLoad in externalLoads) {
						bool isNew = true;
						foreach (NodalLoad actualLoad in actualLoads) {
							if (externalLoad.IsSimilar(actualLoad)) {
								isNew = false;
								break;
							}
						}
						if (isNew) {
							newNodalLoads.Add(externalLoad);
						}
					}

					foreach (NodalLoad actualLoad in actualLoads) {
						bool isDeleted = true;
						foreach (NodalLoad externalLoad in externalLoads) {
							if (actualLoad.IsSimilar(externalLoad)) {
								isDeleted = false;
								break;
							}
						}
						if (isDeleted) {
							deletedNodalLoads.Add(actualLoad);
						}
					}
				}
			}
		}

		public void ClearStatusAttributesFromActualModel()
        {
			// Collects the Tekla object behind each element's ModelPart. A part split into several
			// elements appears once per element and is simply cleared again. Nothing is modified
			// or committed here.
			List<ModelObject> modelObjects = new List<ModelObject>();

			IEnumerator<Element> elements = this.ActualModel.GetElementsEnumerator();
			while (elements.MoveNext())
            {
				var modelObj = elements.Current.ModelPart.Tag;

				if (modelObj is ModelObject)
                {
					modelObjects.Add(modelObj as ModelObject);

				}
            }

			this.ClearStatusAttribute(modelObjects);
		}

		/// <summary>
		/// Metodo pubblico che aggiorna le proprietà degli modelParts mancanti del modello esterno settandoli ad eliminato
		/// </summary>
		/// <param name="missingModelParts">modelParts mancanti nel modello esterno</param>
		public void SetDeletedStateToElementNotInExternalModel(List<ModelPart> missingModelParts)
        {
			// Each ModelPart's Tag is cast to ModelObject and marked Deleted in the status
			// attribute chosen by exportFormat. No Modify or commit is issued here.
			List<ModelObject> modelObjects = missingModelParts.Select(o => o.Tag as ModelObject).ToList();

			if(modelObjects != null)
            {
                foreach (ModelObject modelObject in modelObjects)
                {
					this.SetStatusAttributeToDeleted(modelObject);
                }
            }
		}

		/// <summary>
		/// Metodo pubblico che aggiorna le profile e release degli elementi del modello Tekla
		/// </summary>
		public void UpdateMemberChangesByMemberId(Dictionary<int, MemberChange> profileChanges, bool acceptPositionChanges, Dictionary<int, MemberReleasesChange> releaseChanges) {
			// Works over the union of the keys of both dictionaries, so a part with only a profile
			// change or only a release change is still visited exactly once. The keys are Tekla
			// model part IDs.
			bool isModelGeometryChanged = false;
			List<int> updatedParts = profileChanges.Keys.Union(releaseChanges.Keys).ToList();
			foreach (int modelPartId in updatedParts) {
				try {
					ModelPart modelPart = this.actualModel.GetModelPartById(modelPartId);
					// Throws when no actual member carries this model ID. The catch below logs
					// albl_MemberChangesNotApplied with the ID and moves on to the next part.
					Member member = GetActualMembersByModelID(modelPartId)[0];

					if (modelPart != null) {
						Part part = modelPart.Tag as Part;
						if (part != null) {
							//Modifica del profilo
							if (profileChanges.ContainsKey(modelPartId)) {
								MemberChange memberChange = profileChanges[modelPartId];
								// (rov) is stripped before writing, as in the comparison, and the
								// material string takes the external material name.
								part.Profile.ProfileString = memberChange.NewProfile.Name.Replace("(rov)",string.Empty);
								part.Material.MaterialString = memberChange.NewMaterial.Name;

								//Aggiunta dell'effetto warping
								if (memberChange.NewProfile.UseWarpingEffect && !memberChange.OriginalProfile.UseWarpingEffect) {
									// The warping attribute is written only when the flag differs
									// between the original and the new profile; equal flags leave
									// the attribute untouched.
									part.SetUserProperty(WARPING_EFFECT_UDA, "YES");
								} else if (!memberChange.NewProfile.UseWarpingEffect && memberChange.OriginalProfile.UseWarpingEffect) {
									part.SetUserProperty(WARPING_EFFECT_UDA, "NO");
								}
								//Fine aggiunta dell'effetto warping
							}

							//Inizio modifica rilasci
							if (releaseChanges.ContainsKey(modelPartId)) {
								MemberReleasesChange memberChange = releaseChanges[modelPartId];
								// Releases go to the analysis part of the first analysis member
								// for this model ID. Indices 0 to 5 are Ux, Uy, Uz, Mx, My, Mz at
								// each end, the same order CreateFrameRelease reads, with six
								// connectivity types and six spring values per end.
								AnalysisPart analysisPart = member.AnalysisPart;

								analysisPart.AnalysisPartBarAttributes.BarStartCondition.Connectivity.Connectivity[0] = memberChange.NewMemberReleases.StartTypeUx;
								analysisPart.AnalysisPartBarAttributes.BarStartCondition.Connectivity.Connectivity[1] = memberChange.NewMemberReleases.StartTypeUy;
								analysisPart.AnalysisPartBarAttributes.BarStartCondition.Connectivity.Connectivity[2] = memberChange.NewMemberReleases.StartTypeUz;
								analysisPart.AnalysisPartBarAttributes.BarStartCondition.Connectivity.Connectivity[3] = memberChange.NewMemberReleases.StartTypeMx;
								analysisPart.AnalysisPartBarAttributes.BarStartCondition.Connectivity.Connectivity[4] = memberChange.NewMemberReleases.StartTypeMy;
								analysisPart.AnalysisPartBarAttributes.BarStartCondition.Connectivity.Connectivity[5] = memberChange.NewMemberReleases.StartTypeMz;
								analysisPart.AnalysisPartBarAttributes.BarStartCondition.Connectivity.Spring[0] = memberChange.NewMemberReleases.StartValueUx;
								analysisPart.AnalysisPartBarAttributes.BarStartCondition.Connectivity.Spring[1] = memberChange.NewMemberReleases.StartValueUy;
								analysisPart.AnalysisPartBarAttributes.BarStartCondition.Connectivity.Spring[2] = memberChange.NewMemberReleases.StartValueUz;
								analysisPart.AnalysisPartBarAttributes.BarStartCondition.Connectivity.Spring[3] = memberChange.NewMemberReleases.StartValueMx;
								analysisPart.AnalysisPartBarAttributes.BarStartCondition.Connectivity.Spring[4] = memberChange.NewMemberReleases.StartValueMy;
								analysisPart.AnalysisPartBarAttributes.BarStartCondition.Connectivity.Spring[5] = memberChange.NewMemberReleases.StartValueMz;
								analysisPart.AnalysisPartBarAttributes.BarEndCondition.Connectivity.Connectivity[0] = memberChange.NewMemberReleases.EndTypeUx;
								analysisPart.AnalysisPartBarAttributes.BarEndCondition.Connectivity.Connectivity[1] = memberChange.NewMemberReleases.EndTypeUy;
								analysisPart.AnalysisPartBarAttributes.BarEndCondition.Connectivity.Connectivity[2] = memberChange.NewMemberReleases.EndTypeUz;
								analysisPart.AnalysisPartBarAttributes.BarEndCondition.Connectivity.Connectivity[3] = memberChange.NewMemberReleases.EndTypeMx;
								analysisPart.AnalysisPartBarAttributes.BarEndCondition.Connectivity.Connectivity[4] = memberChange.NewMemberReleases.EndTypeMy;
								analysisPart.AnalysisPartBarAttributes.BarEndCondition.Connectivity.Connectivity[5] = memberChange.NewMemberReleases.EndTypeMz;
								analysisPart.AnalysisPartBarAttributes.BarEndCondition.Connectivity.Spring[0] = memberChange.NewMemberReleases.EndValueUx;
								analysisPart.AnalysisPartBarAttributes.BarEndCondition.Connectivity.Spring[1] = memberChange.NewMemberReleases.EndValueUy;
								analysisPart.AnalysisPartBarAttributes.BarEndCondition.Connectivity.Spring[2] = memberChange.NewMemberReleases.EndValueUz;
								analysisPart.AnalysisPartBarAttributes.BarEndCondition.Connectivity.Spring[3] = memberChange.NewMemberReleases.EndValueMx;
								analysisPart.AnalysisPartBarAttributes.BarEndCondition.Connectivity.Spring[4] = memberChange.NewMemberReleases.EndValueMy;
								analysisPart.AnalysisPartBarAttributes.BarEndCondition.Connectivity.Spring[5] = memberChange.NewMemberReleases.EndValueMz;

								// The analysis part is saved separately. The Tekla part below is
								// modified and marked Modified whichever of the two changes
								// applied.
								analysisPart.Modify();
							}
							//Fine modifica rilasci

							SetStatusAttributeToModified(part);
							// Every part that reaches this point counts toward the single
							// CommitChanges after the loop; a failed part does not block the
							// commit for the others.
							part.Modify();
							isModelGeometryChanged = true;
						}
					}
				} catch (Exception) {
					OperationLog.GetInstance().Warning(Localization.GetText("albl_MemberChangesNotApplied").Replace("{0}", modelPartId.ToString()));
				}
			}
			if (isModelGeometryChanged) {
				this.model.CommitChanges();
			}
		}

		/// <summary>
		/// Metodo pubblico che aggiorna le thickness delle plate
		/// </summary>
		public void UpdatePlateChangesByPlateId(Dictionary<int, PlateChange> thicknessChanges) {
			// Keys are plate IDs looked up with GetModelPartById. Missing parts, and tags that are
			// not Parts, are skipped silently. CommitChanges runs once if any part was modified.
			bool isModelGeometryChanged = false;
			foreach (KeyValuePair<int, PlateChange> thicknessChange in thicknessChanges) {
				int analysisId = thicknessChange.Key;
				ModelPart modelPart = this.actualModel.GetModelPartById(analysisId);

				if (modelPart != null) {
					Part part = modelPart.Tag as Part;
					if (part != null) {
						// A plate modelled as a Beam keeps its report-property height. With a
						// prefix of PL, height 300 and new thickness 15, it becomes PL300*15; any
						// other part becomes prefix plus thickness, such as PL15. The invariant
						// culture keeps a dot as the decimal mark, so 12.5 stays 12.5.
						string prefix = ProfileController.GetProfilePrefix(part.Profile.ProfileString);
						if(part is Beam) {
							double height = 0;
							part.GetReportProperty("PROFILE.HEIGHT", ref height);
							part.Profile.ProfileString = prefix + height.ToString(CultureInfo.InvariantCulture) + "*" + thicknessChange.Value.NewThickness.Value.ToString(CultureInfo.InvariantCulture);
						} else {
							part.Profile.ProfileString = prefix + thicknessChange.Value.NewThickness.Value.ToString(CultureInfo.InvariantCulture);
						}
						part.Material.MaterialString = thicknessChange.Value.NewMaterial.Name;

						SetStatusAttributeToModified(part);
						part.Modify();
						isModelGeometryChanged = true;
					}
				}
			}
			if (isModelGeometryChanged) {
				this.model.CommitChanges();
			}
		}

		/// <summary>
		/// Metodo pubblico che aggiorna gli appoggi dei nodi del modello Tekla
		/// </summary>
		public void UpdateNodeRestraintChangesByNodeID(Dictionary<int, NodeRestraintChange> restraintChanges) {
			// Only nodes found in actualModel whose Tag is an AnalysisNode are changed. A failure
			// logs albl_NodeRestraintsNotApplied with the node ID and the loop goes on. No commit
			// follows.
			foreach (KeyValuePair<int, NodeRestraintChange> nodeChange in restraintChanges) {
				Node actualNode = this.actualModel.GetNodeById(nodeChange.Key);

				NodeRestraintChange nodeRestraintChange = nodeChange.Value;

				if (actualNode != null) {
					AnalysisNode analysisNode = actualNode.Tag as AnalysisNode;

					if (analysisNode != null) {
						try {
							AssignNodeRestraintToTeklaNode(analysisNode, nodeRestraintChange.ResultNode);
							analysisNode.Modify();
						} catch {
							OperationLog.GetInstance().Warning(Localization.GetText("albl_NodeRestraintsNotApplied").Replace("{0}", nodeChange.Key.ToString()));
						}
					}
				}
			}
		}

		/// <summary>
		/// Metodo pubblico che inserisce nuovi elementi nel modello di Tekla
		/// </summary>
		public bool InsertNewMembers(List<Element> elements, bool managesReleasesAndRestraints) {
			// Each element gets a new ModelPart that joins actualModel together with the element,
			// even when the Tekla insert fails or no Tekla object is built. The method returns
			// true if any Tekla object was inserted, and it commits nothing.
			bool isModelGeometryChanged = false;
			List<Member> newMembers = new List<Member>();
			foreach (Element element in elements) {
				ModelPart modelPart = new ModelPart();

				if (element is Member) {
					Member member = (Member)element;
					double startX = member.StartNode.X;
					double startY = member.StartNode.Y;
					double startZ = member.StartNode.Z;

					double endX = member.EndNode.X;
					double endY = member.EndNode.Y;
					double endZ = member.EndNode.Z;

					Point startPoint = new Point(startX, startY, startZ);
					Point endPoint = new Point(endX, endY, endZ);

					Beam teklaMember = new Beam();
					// The start section is mapped to a Tekla profile name and (rov) is removed;
					// the end section is not used for the beam.
					string profileString = ProfileManager.MapToTekla(member.StartSection, member.Material.Category);
					teklaMember.Profile.ProfileString = profileString.Replace("(rov)",string.Empty);
					teklaMember.Material.MaterialString = member.Material.Name;

					if(member.StartSection.Type == ProfileType.TWIN_C1 || member.StartSection.Type == ProfileType.TWIN_C2 || member.StartSection.Type == ProfileType.TWIN_L1 || member.StartSection.Type == ProfileType.TWIN_L2)
                    {
						teklaMember.Name = "TWIN MEMBER";
                    }

					// Placement comes from the start section. The rotation offset adds the
					// member's own OffsetRotation, so a section offset of 0 plus a member offset
					// of 90 gives 90.
					teklaMember.Position.Depth = member.StartSection.DepthPosition;
					teklaMember.Position.Plane = member.StartSection.PlanePosition;
					teklaMember.Position.Rotation = member.StartSection.RotationPosition;
					teklaMember.Position.DepthOffset = member.StartSection.OffsetDepth;
					teklaMember.Position.PlaneOffset = member.StartSection.OffsetPlane;
					teklaMember.Position.RotationOffset = member.StartSection.OffsetRotation + member.OffsetRotation;

					// The member's start and end offset vectors are subtracted from the node
					// coordinates to give the beam's end points.
					startPoint = startPoint - member.StartOffset;
					endPoint = endPoint - member.EndOffset;

					teklaMember.StartPoint = startPoint;
					teklaMember.EndPoint = endPoint;

					// Only beams that were inserted get the New status, get the GUID attribute
					// under TSM, and enter newMembers for the release step.
					bool isInsertedMember = teklaMember.Insert();
					if (isInsertedMember) {
						this.SetStatusAttributeToNew(teklaMember);
						if (exportFormat == ExportFormatEnum.TSM) {
							this.SetGuidAttributeToNew(teklaMember, member.ExternalGuid);
						}
						isModelGeometryChanged = true;
						newMembers.Add(member);
					}

					modelPart.Tag = teklaMember;
				}
				if (element is Plate) {
					Plate plate = element as Plate;
					// A plate of this analysis type becomes a beam along its lowest nodes. minZ is
					// the lowest node Z, and the beam depth is the largest Z difference found
					// between paired nodes in the loop below.
					if (plate.AnalysisType == AnalysisPart.AnalysisTypeEnum.LINE_PLATE_LINE) {
						List<Node> nodesToBar = new List<Node>();

						double minZ = double.MaxValue;
						double maxLength = 0;
						double thicknessValue = 0;
						foreach (Node node in plate.Nodes) {
							if (node.Z <= minZ) {
								minZ = node.Z;
							}
						}

						// Pairs whose ends differ in Z raise thicknessValue to their absolute Z
						// difference, so nodes at Z 0 and 3000 give 3000.
						for (int i = 0; i < plate.Nodes.Count -1 ; i++) {
							Point Point1 = new Point(plate.Nodes[i].X, plate.Nodes[i].Y, plate.Nodes[i].Z);
							Point Point2 = (i < plate.Nodes.Count -2) ? new Point(plate.Nodes[i+1].X, plate.Nodes[i+1].Y, plate.Nodes[i+1].Z) : new Point(plate.Nodes[0].X, plate.Nodes[0].Y, plate.Nodes[0].Z);

							if (Point1.Z == Point2.Z) {
								if (Distance.PointToPoint(Point1, Point2) > maxLength) {
									maxLength = Distance.PointToPoint(Point1, Point2);
								}
							} else {
								if (Math.Abs(Point1.Z - Point2.Z) > thicknessValue) {
									thicknessValue = Math.Abs(Point1.Z - Point2.Z);
								}
							}
						}

						// Nodes within 0.001 of minZ form the bar. With exactly two such nodes a
						// beam is built; otherwise no Tekla object is created and modelPart.Tag
						// stays unset.
						foreach (Node node in plate.Nodes) {
							if (Math.Abs(node.Z - minZ) < 0.001)
							{
								nodesToBar.Add(node);
							}
						}

						if (nodesToBar.Count == 2) {
							Beam beam = new Beam(Beam.BeamTypeEnum.BEAM);
							// The profile is depth*thickness with the current culture's decimal
							// separator replaced by a dot. For example, 3000 and 20 give 3000*20,
							// and on a comma culture 12,5 is written as 12.5.
							beam.Profile.ProfileString = thicknessValue.ToString().Replace(CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator, ".") + "*" + plate.Thickness.Value.ToString().Replace(CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator, ".");
							beam.Material.MaterialString = element.Material.Name;
							beam.StartPoint = new Point(nodesToBar[0].X, nodesToBar[0].Y, nodesToBar[0].Z);
							beam.EndPoint = new Point(nodesToBar[1].X, nodesToBar[1].Y, nodesToBar[1].Z);
							beam.Position.Depth = Position.DepthEnum.FRONT;
							beam.Position.Plane = Position.PlaneEnum.MIDDLE;
							beam.Position.Rotation = Position.RotationEnum.TOP;
							bool isInsertedBar = beam.Insert();
							if (isInsertedBar) {
								this.SetStatusAttributeToNew(beam);
								if (exportFormat == ExportFormatEnum.TSM) {
									this.SetGuidAttributeToNew(beam, plate.ExternalGuid);
								}
								isModelGeometryChanged = true;
							}
							modelPart.Tag = beam;
						}
					} else {
						// Each plate node becomes a contour point with a default chamfer, in node
						// order.
						ContourPlate contourPlate = new ContourPlate();
						foreach (Node node in plate.Nodes) {
							contourPlate.AddContourPoint(new ContourPoint(new Point(node.X, node.Y, node.Z), new Chamfer()));
						}
						contourPlate.Material.MaterialString = element.Material.Name;
						// PL plus the thickness with a dot as separator, such as PL20.
						contourPlate.Profile.ProfileString = "PL" + plate.Thickness.Value.ToString().Replace(CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator, ".");

						// An offset of half the thickness puts the plate on one face: thickness 20
						// with offset 10 gives FRONT, and with -10 gives BEHIND. Any other offset,
						// such as 4, uses MIDDLE with that value as DepthOffset. Without an offset
						// the default position is kept.
						if (plate.Thickness.Offset) {
							if (Math.Abs((2 * Math.Abs(plate.Thickness.OffsetValue) - plate.Thickness.Value)) < 0.001) {
								
								if (plate.Thickness.OffsetValue > 0)
								{
									contourPlate.Position.Depth = Position.DepthEnum.FRONT; 
								}
								else
								{
									contourPlate.Position.Depth = Position.DepthEnum.BEHIND;
								}

							} else {
								contourPlate.Position.Depth = Position.DepthEnum.MIDDLE;
								contourPlate.Position.DepthOffset = plate.Thickness.OffsetValue;
							}

						}

						bool isInsertedPlate = contourPlate.Insert();
						if (isInsertedPlate) {
							this.SetStatusAttributeToNew(contourPlate);
							if (exportFormat == ExportFormatEnum.TSM) {
								this.SetGuidAttributeToNew(contourPlate, plate.ExternalGuid);
							}
							isModelGeometryChanged = true;
						}

						modelPart.Tag = contourPlate;
					}
				}

				// The ModelPart and the element are linked both ways and added to actualModel, so
				// later comparisons and HighlightMembers see the new element.
				this.actualModel.AddModelPart(modelPart);
				modelPart.AddElement(element);
				this.actualModel.AddElement(element);
			}

			//Inizio rilasci e vincoli
			if (managesReleasesAndRestraints) {
				// The analysis model is selected again before reading analysis parts of the new
				// beams. This whole step is skipped when managesReleasesAndRestraints is false.
				this.analysisModel.Select();
				foreach (Member member in newMembers) {
					AnalysisPart analysisPart = new AnalysisPart();
					analysisPart.AnalysisModelName = this.analysisModelName;
					// The analysis part is found through the Tekla beam's identifier. Only members
					// whose beam insert succeeded are in newMembers, so the cast to Beam has a
					// beam behind it.
					analysisPart.PartID = (member.ModelPart.Tag as Beam).Identifier;
					analysisPart.Select();
					//Rilasci asta
					FrameRls releasesForCandidate = this.externalModel.GetFrameReleasesForMember(member.ID);
					// Releases come from the external model by member ID. A member with none gets
					// all twelve connectivity entries set to CONNECTED, and its spring values are
					// left as they were.
					if (releasesForCandidate != null) {
						analysisPart.AnalysisPartBarAttributes.BarStartCondition.Connectivity.Connectivity[0] = releasesForCandidate.StartTypeUx;
						analysisPart.AnalysisPartBarAttributes.BarStartCondition.Connectivity.Connectivity[1] = releasesForCandidate.StartTypeUy;
						analysisPart.AnalysisPartBarAttributes.BarStartCondition.Connectivity.Connectivity[2] = releasesForCandidate.StartTypeUz;
						analysisPart.AnalysisPartBarAttributes.BarStartCondition.Connectivity.Connectivity[3] = releasesForCandidate.StartTypeMx;
						analysisPart.AnalysisPartBarAttributes.BarStartCondition.Connectivity.Connectivity[4] = releasesForCandidate.StartTypeMy;
						analysisPart.AnalysisPartBarAttributes.BarStartCondition.Connectivity.Connectivity[5] = releasesForCandidate.StartTypeMz;
						analysisPart.AnalysisPartBarAttributes.BarStartCondition.Connectivity.Spring[0] = releasesForCandidate.StartValueUx;
						analysisPart.AnalysisPartBarAttributes.BarStartCondition.Connectivity.Spring[1] = releasesForCandidate.StartValueUy;
						analysisPart.AnalysisPartBarAttributes.BarStartCondition.Connectivity.Spring[2] = releasesForCandidate.StartValueUz;
						analysisPart.AnalysisPartBarAttributes.BarStartCondition.Connectivity.Spring[3] = releasesForCandidate.StartValueMx;
						analysisPart.AnalysisPartBarAttributes.BarStartCondition.Connectivity.Spring[4] = releasesForCandidate.StartValueMy;
						analysisPart.AnalysisPartBarAttributes.BarStartCondition.Connectivity.Spring[5] = releasesForCandidate.StartValueMz;
						analysisPart.AnalysisPartBarAttributes.BarEndCondition.Connectivity.Connectivity[0] = releasesForCandidate.EndTypeUx;
						analysisPart.AnalysisPartBarAttributes.BarEndCondition.Connectivity.Connectivity[1] = releasesForCandidate.EndTypeUy;
						analysisPart.AnalysisPartBarAttributes.BarEndCondition.Connectivity.Connectivity[2] = releasesForCandidate.EndTypeUz;
						analysisPart.AnalysisPartBarAttributes.BarEndCondition.Connectivity.Connectivity[3] = releasesForCandidate.EndTypeMx;
						analysisPart.AnalysisPartBarAttributes.BarEndCondition.Connectivity.Connectivity[4] = releasesForCandidate.EndTypeMy;
						analysisPart.AnalysisPartBarAttributes.BarEndCondition.Connectivity.Connectivity[5] = releasesForCandidate.EndTypeMz;
						analysisPart.AnalysisPartBarAttributes.BarEndCondition.Connectivity.Spring[0] = releasesForCandidate.EndValueUx;
						analysisPart.AnalysisPartBarAttributes.BarEndCondition.Connectivity.Spring[1] = releasesForCandidate.EndValueUy;
						analysisPart.AnalysisPartBarAttributes.BarEndCondition.Connectivity.Spring[2] = releasesForCandidate.EndValueUz;
						analysisPart.AnalysisPartBarAttributes.BarEndCondition.Connectivity.Spring[3] = releasesForCandidate.EndValueMx;
						analysisPart.AnalysisPartBarAttributes.BarEndCondition.Connectivity.Spring[4] = releasesForCandidate.EndValueMy;
						analysisPart.AnalysisPartBarAttributes.BarEndCondition.Connectivity.Spring[5] = releasesForCandidate.EndValueMz;
						analysisPart.Modify();
					} else {
						analysisPart.AnalysisPartBarAttributes.BarStartCondition.Connectivity.Connectivity[0] = AnalysisConnectivity.ConnectivityEnum.CONNECTED;
						analysisPart.AnalysisPartBarAttributes.BarStartCondition.Connectivity.Connectivity[1] = AnalysisConnectivity.ConnectivityEnum.CONNECTED;
						analysisPart.AnalysisPartBarAttributes.BarStartCondition.Connectivity.Connectivity[2] = AnalysisConnectivity.ConnectivityEnum.CONNECTED;
						analysisPart.AnalysisPartBarAttributes.BarStartCondition.Connectivity.Connectivity[3] = AnalysisConnectivity.ConnectivityEnum.CONNECTED;
						analysisPart.AnalysisPartBarAttributes.BarStartCondition.Connectivity.Connectivity[4] = AnalysisConnectivity.ConnectivityEnum.CONNECTED;
						analysisPart.AnalysisPartBarAttributes.BarStartCondition.Connectivity.Connectivity[5] = AnalysisConnectivity.ConnectivityEnum.CONNECTED;
						analysisPart.AnalysisPartBarAttributes.BarEndCondition.Connectivity.Connectivity[0] = AnalysisConnectivity.ConnectivityEnum.CONNECTED;
						analysisPart.AnalysisPartBarAttributes.BarEndCondition.Connectivity.Connectivity[1] = AnalysisConnectivity.ConnectivityEnum.CONNECTED;
						analysisPart.AnalysisPartBarAttributes.BarEndCondition.Connectivity.Connectivity[2] = AnalysisConnectivity.ConnectivityEnum.CONNECTED;
						analysisPart.AnalysisPartBarAttributes.BarEndCondition.Connectivity.Connectivity[3] = AnalysisConnectivity.ConnectivityEnum.CONNECTED;
						analysisPart.AnalysisPartBarAttributes.BarEndCondition.Connectivity.Connectivity[4] = AnalysisConnectivity.ConnectivityEnum.CONNECTED;
						analysisPart.AnalysisPartBarAttributes.BarEndCondition.Connectivity.Connectivity[5] = AnalysisConnectivity.ConnectivityEnum.CONNECTED;
						analysisPart.Modify();
					}

					//Restraints start e end
					foreach (AnalysisBar analysisBar in analysisPart.GetAnalysisBars()) {
						// The first and last positions of each analysis bar are its end nodes;
						// they take the restraints of the member's start and end nodes. A failure
						// logs albl_NewMemberRestraintsNotApplied with the member ID, and the
						// remaining bars still run.
						AnalysisNode startNode = analysisBar.Positions[0].Node;
						AnalysisNode endNode = analysisBar.Positions[analysisBar.Positions.Count - 1].Node;

						startNode.AnalysisModelName = this.analysisModelName;
						endNode.AnalysisModelName = this.analysisModelName;

						try {
							startNode.Select();
							endNode.Select();

							AssignNodeRestraintToTeklaNode(startNode, member.StartNode);
							AssignNodeRestraintToTeklaNode(endNode, member.EndNode);

							startNode.Modify();
							endNode.Modify();
						} catch {
							OperationLog.GetInstance().Warning(Localization.GetText("albl_NewMemberRestraintsNotApplied").Replace("{0}", member.ID.ToString()));
						}
					}
				}
			}

			if (isModelGeometryChanged) {
				return true;
			} else {
				return false;
			}
		}

		/// <summary>
		/// Metodo pubblico che elimina elementiche sono stati accettati dal modello di Tekla
		/// </summary>
		public bool DeleteElementsAccepted(List<Element> elements) {
			// Elements are resolved to Tekla objects by ModelID, and unknown IDs are skipped. True
			// means at least one Delete succeeded. The elements stay in actualModel and nothing is
			// committed.
			bool isModelGeometryChanged = false;

			foreach (Element element in elements) {
				ModelObject modelObject = this.model.SelectModelObject(new Identifier(element.ModelID));

				if (modelObject != null) {
					bool isDeleted = modelObject.Delete();
					if (isDeleted) {
						isModelGeometryChanged = true;
					}
				}
			}
			if (isModelGeometryChanged) {
				return true;
			} else {
				return false;
			}
		}

		/// <summary>
		/// Metodo pubblico che inserisce nuovi carichi sulle aste nel modello di Tekla
		/// </summary>
		public bool InsertNewMemberLoads(List<MemberLoad> memberLoads) {
			// The current work plane is saved and restored at the end, because building a line
			// load switches to the global plane.
			TransformationPlane originalPlane = this.model.GetWorkPlaneHandler().GetCurrentTransformationPlane();
			bool isModelGeometryChanged = false;
			foreach (MemberLoad memberLoad in memberLoads) {
				Element element = this.actualModel.GetElementById(memberLoad.BeamId);

				if (element != null) {
					ModelObject member = element.ModelPart.Tag as ModelObject;

					if (member != null) {
						// Load group resolution: an equivalent group already in actualModel is
						// reused. Otherwise a Tekla group is inserted with the external name and
						// type, remembered by name, and added to actualModel so later loads in
						// this call find it.
						LoadGroup loadGroup = this.actualModel.GetSimilarLoadGroup(memberLoad.LoadGroup);
						Tekla.Structures.Model.LoadGroup teklaLoadGroup = null;
						bool isLoadGroupGood = true;
						if (loadGroup == null) {
							//Se non lo contiene vuol dire che è il loadcase che non c'era nell'analysis model
							Tekla.Structures.Model.LoadGroup newTeklaLoadGroup = new Tekla.Structures.Model.LoadGroup();
							newTeklaLoadGroup.GroupName = memberLoad.LoadGroup.Name;
							newTeklaLoadGroup.GroupType = memberLoad.LoadGroup.Type;
							isLoadGroupGood = newTeklaLoadGroup.Insert();

							//Aggiungo il loadgroup alla mappa per inserimento
							if (isLoadGroupGood && !teklaLoadGroupInsertedByName.ContainsKey(newTeklaLoadGroup.GroupName)) {
								teklaLoadGroupInsertedByName.Add(newTeklaLoadGroup.GroupName, newTeklaLoadGroup);
							}

							loadGroup = new LoadGroup();
							loadGroup.ID = newTeklaLoadGroup.Identifier.ID;
							loadGroup.Name = memberLoad.LoadGroup.Name;
							loadGroup.Type = memberLoad.LoadGroup.Type;

							teklaLoadGroup = newTeklaLoadGroup;
							// The plugin group's TeklaLoadGroup holds the analysis load group with
							// this name, which can be null when the analysis model has no such
							// group yet.
							loadGroup.TeklaLoadGroup = GetAnalysisLoadGroupByName(newTeklaLoadGroup.GroupName);
							this.actualModel.AddLoadGroup(loadGroup);
						} else {
							// An existing group is mapped back to the Tekla group with the same
							// name. When that fails, a group this handler inserted under that name
							// is used; when neither exists, the load is skipped.
							teklaLoadGroup = GetLoadGroupByAnalysisLoadGroup(loadGroup.TeklaLoadGroup);

							//Se non sono riuscito a recuperarlo perchè il risolutore ha più occorrenze dello stesso loadgroup
							if (teklaLoadGroup == null && teklaLoadGroupInsertedByName.ContainsKey(loadGroup.Name)) {
								teklaLoadGroup = teklaLoadGroupInsertedByName[loadGroup.Name];
							}

							if (teklaLoadGroup != null) {
								isLoadGroupGood = true;
							} else {
								isLoadGroupGood = false;
							}
						}

						if (isLoadGroupGood) {
							// Types 1 to 6 become line loads: 1 acts along X, 2 along Y, and 3 to
							// 6 along Z. In the point-load branch, 7 acts along X, 8 along Y, and
							// any other type along Z.
							if (memberLoad.LoadType >= 1 && memberLoad.LoadType <= 6) {
								LoadLine line = new LoadLine();
								line.Group = teklaLoadGroup;
								// Positions are taken on the part's local X axis and transformed
								// to global. StartDistance 500 and EndDistance 2500 give a line
								// from 500 to 2500 along the part, measured from its coordinate
								// system origin.
								TransformationPlane memberTp = new TransformationPlane(member.GetCoordinateSystem());
								Matrix memberSystem = memberTp.TransformationMatrixToGlobal;
								line.Position1 = memberSystem * new Point(memberLoad.StartDistance, 0, 0);
								line.Position2 = memberSystem * new Point(memberLoad.EndDistance, 0, 0);

								// Switches to the global plane before the load vectors are set and
								// the load is inserted.
								this.model.GetWorkPlaneHandler().SetCurrentTransformationPlane(new TransformationPlane());

								// The factor is 1, so values pass through unchanged.
								double magnitudeForUnitMeasure = 1;

								if (memberLoad.LoadType == 1) {
									line.PrimaryAxisDirection = new Vector(1, 0, 0);
									line.P1 = new Vector(memberLoad.StartValue * magnitudeForUnitMeasure, 0, 0);
									line.P2 = new Vector(memberLoad.EndValue * magnitudeForUnitMeasure, 0, 0);
								} else if (memberLoad.LoadType == 2) {
									line.PrimaryAxisDirection = new Vector(0, 1, 0);
									line.P1 = new Vector(0, memberLoad.StartValue * magnitudeForUnitMeasure, 0);
									line.P2 = new Vector(0, memberLoad.EndValue * magnitudeForUnitMeasure, 0);
								} else {
									line.PrimaryAxisDirection = new Vector(0, 0, 1);
									line.P1 = new Vector(0, 0, memberLoad.StartValue * magnitudeForUnitMeasure);
									line.P2 = new Vector(0, 0, memberLoad.EndValue * magnitudeForUnitMeasure);
								}

								// Different start and end vectors make the load LINEAR; equal
								// vectors keep the default load form.
								if ((Point)line.P1 != (Point)line.P2) {
									line.LoadForm = LoadLine.LineLoadFormEnum.LINEAR;
								}

								bool isInsert = line.Insert();
								if (isInsert) {
									isModelGeometryChanged = true;
								}
							} else {
								LoadPoint point = new LoadPoint();
								double magnitudeForUnitMeasure = 1;
								point.Group = teklaLoadGroup;
								TransformationPlane memberTp = new TransformationPlane(member.GetCoordinateSystem());
								Matrix memberSystem = memberTp.TransformationMatrixToGlobal;
								// A point load sits at StartDistance along the part's local X
								// axis, transformed to global.
								point.Position = memberSystem * new Vector(memberLoad.StartDistance, 0, 0);
								if (memberLoad.LoadType == 7) {
									point.PrimaryAxisDirection = new Vector(1, 0, 0);
									point.P = new Vector(memberLoad.StartValue * magnitudeForUnitMeasure, 0, 0);
								} else if (memberLoad.LoadType == 8) {
									point.PrimaryAxisDirection = new Vector(0, 1, 0);
									point.P = new Vector(0, memberLoad.StartValue * magnitudeForUnitMeasure, 0);
								} else {
									point.PrimaryAxisDirection = new Vector(0, 0, 1);
									point.P = new Vector(0, 0, memberLoad.StartValue * magnitudeForUnitMeasure);
								}
								point.Group = teklaLoadGroup;

								bool isInsert = point.Insert();
								if (isInsert) {
									isModelGeometryChanged = true;
								}
							}
						}
					}
				}
			}
			// Restores the plane saved at the start, whatever load types were processed.
			this.model.GetWorkPlaneHandler().SetCurrentTransformationPlane(originalPlane);
			return isModelGeometryChanged;
		}

		/// <summary>
		/// Metodo pubblico che elimina i carichi sulle aste che sono stati accettati dal modello di Tekla
		/// </summary>
		public bool DeleteMemberLoadsAccepted(List<MemberLoad> memberLoads) {
			// Only loads read from the Tekla model carry TeklaMemberLoad, so loads built from the
			// external file are skipped. The Tekla load is found by its ModelLoadID. True means at
			// least one deletion succeeded; nothing is committed.
			bool isModelGeometryChanged = false;

			foreach (MemberLoad memberLoad in memberLoads) {
				if (memberLoad.TeklaMemberLoad != null) {
					ModelObject modelLoad = this.model.SelectModelObject(memberLoad.TeklaMemberLoad.ModelLoadID);
					bool isDeleted = modelLoad.Delete();
					if (isDeleted) {
						isModelGeometryChanged = true;
					}
				}
			}
			if (isModelGeometryChanged) {
				return true;
			} else {
				return false;
			}
		}

		/// <summary>
		/// Metodo pubblico che inserisce nuovi carichi nodali nel modello di Tekla
		/// </summary>
		public bool InsertNewNodeLoad(List<NodalLoad> nodeLoads) {

			// Uses the same group resolution as InsertNewMemberLoads, except that a newly inserted
			// Tekla group gets only a name and keeps its default type.
			bool isModelGeometryChanged = false;
			foreach (NodalLoad nodeLoad in nodeLoads) {
				LoadGroup loadGroup = this.actualModel.GetSimilarLoadGroup(nodeLoad.LoadGroup);
				Tekla.Structures.Model.LoadGroup teklaLoadGroup = null;
				bool isLoadGroupGood = true;
				if (loadGroup == null) {
					//Se non lo contiene lo creo
					Tekla.Structures.Model.LoadGroup newTeklaLoadGroup = new Tekla.Structures.Model.LoadGroup();
					newTeklaLoadGroup.GroupName = nodeLoad.LoadGroup.Name;
					isLoadGroupGood = newTeklaLoadGroup.Insert();

					//Aggiungo il loadgroup alla mappa per inserimento
					if (isLoadGroupGood && !teklaLoadGroupInsertedByName.ContainsKey(newTeklaLoadGroup.GroupName)) {
						teklaLoadGroupInsertedByName.Add(newTeklaLoadGroup.GroupName, newTeklaLoadGroup);
					}

					loadGroup = new LoadGroup();
					loadGroup.ID = newTeklaLoadGroup.Identifier.ID;
					loadGroup.Name = nodeLoad.LoadGroup.Name;
					loadGroup.Type = nodeLoad.LoadGroup.Type;
					loadGroup.TeklaLoadGroup = GetAnalysisLoadGroupByName(newTeklaLoadGroup.GroupName);
					teklaLoadGroup = newTeklaLoadGroup;

					this.actualModel.AddLoadGroup(loadGroup);
				} else {
					teklaLoadGroup = GetLoadGroupByAnalysisLoadGroup(loadGroup.TeklaLoadGroup);

					//Se non sono riuscito a recuperarlo perchè il risolutore ha più occorrenze dello stesso loadgroup
					if (teklaLoadGroup == null && teklaLoadGroupInsertedByName.ContainsKey(loadGroup.Name)) {
						teklaLoadGroup = teklaLoadGroupInsertedByName[loadGroup.Name];
					}

					if (teklaLoadGroup != null) {
						isLoadGroupGood = true;
					} else {
						isLoadGroupGood = false;
					}
				}

				if (isLoadGroupGood) {
					LoadPoint point = new LoadPoint();
					// The position comes from the external model's node with the load's NodeId;
					// loads whose node is missing there are skipped. Force and moment are copied
					// unchanged and the current work plane is used.
					Node nodeImported = this.externalModel.GetNodeById(nodeLoad.NodeId);

					if (nodeImported != null) {
						point.Position = new Point(nodeImported.X, nodeImported.Y, nodeImported.Z);
						double magnitudeForUnitMeasure = 1;
						point.Moment = nodeLoad.Moment * magnitudeForUnitMeasure;
						point.P = nodeLoad.Force * magnitudeForUnitMeasure;
						point.Group = teklaLoadGroup;

						bool isInsert = point.Insert();
						if (isInsert) {
							isModelGeometryChanged = true;
						}
					}
				}
			}
			return isModelGeometryChanged;
		}

		/// <summary>
		/// Metodo pubblico che elimina i carichi nodali che sono stati accettati dal modello di Tekla
		/// </summary>
		public bool DeleteNodalLoadsAccepted(List<NodalLoad> nodalLoads) {
			// Same rule as DeleteMemberLoadsAccepted: only nodal loads read from Tekla, found by
			// ModelLoadID, are deleted, and nothing is committed.
			bool isModelGeometryChanged = false;

			foreach (NodalLoad nodalLoad in nodalLoads) {
				if (nodalLoad.TeklaNodeLoad != null) {
					ModelObject modelLoad = this.model.SelectModelObject(nodalLoad.TeklaNodeLoad.ModelLoadID);
					bool isDeleted = modelLoad.Delete();
					if (isDeleted) {
						isModelGeometryChanged = true;
					}
				}
			}
			if (isModelGeometryChanged) {
				return true;
			} else {
				return false;
			}
		}

		/// <summary>
		/// Metodo pubblico che evidenzia le aste nel modello Tekla
		/// </summary>
		/// <param name="elements">Lista di elementi da evidenziare</param>
		public void HighlightMembers(List<Element> elements) {
			// Null or empty input does nothing. Otherwise the distinct Tekla objects behind the
			// elements' ModelParts go to the UI selector in one call, so elements that share a
			// part select it once.
			if (elements != null && elements.Count > 0) {
				Tekla.Structures.Model.UI.ModelObjectSelector selector = new Tekla.Structures.Model.UI.ModelObjectSelector();

				ArrayList objArrayList = new ArrayList();

				foreach (Element element in elements) {
					ModelPart modelTekla = element.ModelPart;

					if (modelTekla.Tag is ModelObject && !objArrayList.Contains(modelTekla.Tag)) {
						objArrayList.Add(modelTekla.Tag);
					}
				}
				selector.Select(objArrayList);
			}
		}

		/// <summary>
		/// Metodo che recupera il loadgroup di tekla tramite loadgroup analitico
		/// </summary>
		public Tekla.Structures.Model.LoadGroup GetLoadGroupByAnalysisLoadGroup(AnalysisLoadGroup anaLoadGroup) {
			// Linear scan of every Tekla load group, returning the first whose GroupName equals
			// the analysis group's Name. A null argument ends the loop at once and returns null.
			Tekla.Structures.Model.ModelObjectSelector obSelector = model.GetModelObjectSelector();
			ModelObjectEnumerator loadGroups = obSelector.GetAllObjectsWithType(ModelObject.ModelObjectEnum.LOAD_GROUP);

			while (loadGroups.MoveNext() && anaLoadGroup != null)
			{
				Tekla.Structures.Model.LoadGroup lg = loadGroups.Current as Tekla.Structures.Model.LoadGroup;

				if (lg.GroupName == anaLoadGroup.Name)
                {
					return lg;
                }
			}

			return null;
		}

		/// <summary>
		/// Metodo che recupera il loadgroup analitico tramite il nome
		/// </summary>
		public AnalysisLoadGroup GetAnalysisLoadGroupByName(string name) {
			// Linear scan of the analysis load groups of this analysis model, returning the first
			// exact name match or null.
			AnalysisObjectSelector obSelector = analysis.GetAnalysisObjectSelector();
			AnalysisObjectEnumerator analLoadGroups = obSelector.GetAllObjectsWithType(AnalysisObject.AnalysisObjectEnum.ANALYSIS_LOAD_GROUP, this.analysisModel.AnalysisModelName);

			while (analLoadGroups.MoveNext())
			{
				AnalysisLoadGroup alg = analLoadGroups.Current as AnalysisLoadGroup;

				if (alg.Name == name)
				{
					return alg;
				}
			}

			return null;
		}

		/// <summary>
		/// Metodo che esegue il commit delle modifiche eseguite
		/// </summary>
		public bool Commit() {
			// Saves changes made by the insert, delete and restraint methods, which do not commit
			// themselves.
			return this.model.CommitChanges();
		}

		#endregion


		#region Private Methods

		/// <summary>
		/// Metodo privato che si occupa di caricare i nodi del modello Tekla
		/// </summary>
		private void AcquireNodes() {
			// Coordinates are rounded to two decimals, so 1500.456 becomes 1500.46. ID is the
			// analysis label number, which elements, plates and rigid links use for lookup.
			// AnalysisID and ModelID both hold the analysis node's internal ID, which
			// CreateNodalLoad matches through GetNodeByModelId.
			foreach (AnalysisNode analysisNode in analysisModel.AnalysisNodes) {

				Node node = new Node();
				node.Tag = analysisNode;

				node.X = Math.Round(analysisNode.Position.X, 2);
				node.Y = Math.Round(analysisNode.Position.Y, 2);
				node.Z = Math.Round(analysisNode.Position.Z, 2);
				node.ID = analysisNode.Label.Number;
				node.AnalysisID = analysisNode.ID.ID;
				node.ModelID = analysisNode.ID.ID;

				this.AssignNodeRestraintToApplicationNode(node, analysisNode);

				actualModel.AddNode(node);

				Console.WriteLine("node id:" + analysisNode.ID + " " + analysisNode.Label.Number + " " + analysisNode.Position.ToString());
			}
		}

		/// <summary>
		/// Metodo privato che si occupa di caricare gli elementi del modello Tekla
		/// </summary>
		private void AcquireElements(ref Dictionary<int, AnalysisMember> membersAnalyzed, ref int plateThicknessId) {
			// Each analysis part yields one ModelPart keyed by its Tekla part ID, with the Tekla
			// Part as its Tag. A part with analysis bars produces members; a part without any
			// produces plates from its analysis areas.
			foreach (AnalysisPart analysisPart in analysisModel.AnalysisParts) {
				Console.WriteLine("node id:" + analysisPart.ID + " " + analysisPart.PartID + " " + analysisPart.Profile.ID);

				bool isPart = true;

				ModelPart modelPart = new ModelPart(analysisPart.PartID.ID);
				Part teklaPart = (Part)this.model.SelectModelObject(new Identifier(modelPart.ModelID));
				modelPart.Tag = teklaPart;

				foreach (AnalysisBar analysisBar in analysisPart.AnalysisBars) {
					isPart = false;
					// Holds the bar's node labels in position order. Member k runs from position k
					// to k+1, so n positions carry n-1 members.
					List<int> nodesIdList = new List<int>();
					foreach (AnalysisPosition analysisPosition in analysisBar.Positions) {
						nodesIdList.Add(analysisPosition.Node.Label.Number);
					}

					//start creación section
					Section profileStart = this.CreateSectionForMember(analysisBar, teklaPart, !this.ManageOffset);
					// One section per bar, read from the bar's start profile; start and end share
					// the same object. When ManageOffset is false, its positions are forced to
					// MIDDLE.
					Section profileEnd = profileStart;
					//end creación section

					int relativeElementalPosition = 0;

					// These carry the previous member's offsets along the bar into
					// CreateBeamEndOffset; they restart as null for each bar.
					Vector startOffset = null;
					Vector endOffset = null;

					int progress = 0;
					foreach (AnalysisMember analysisMember in analysisBar.Members) {
						// Adding an analysis member ID that is already present throws.
						membersAnalyzed.Add(analysisMember.ID.ID, analysisMember);

						Material material = this.CreateMaterialForMember(analysisPart, analysisMember);
						actualModel.AddMaterial(material);

						int startNodeId = nodesIdList[relativeElementalPosition];
						int endNodeId = nodesIdList[relativeElementalPosition + 1];

						Node startNode = actualModel.GetNodeById(startNodeId);
						Node endNode = actualModel.GetNodeById(endNodeId);

						//inizio creazione asta
						Member newMember = this.CreateNewMember(analysisPart,
							 analysisBar, analysisMember, teklaPart, material, startNode, endNode, profileStart, profileEnd);
						newMember.Progress = progress;
						++progress;
						this.CreateBeamEndOffset(teklaPart, relativeElementalPosition, nodesIdList.Count, ref newMember, ref startOffset, ref endOffset);
						this.AdjustDepthPlaneOffsets(analysisBar, teklaPart, profileStart, ref newMember);
						//fine creazione asta

						//creazione rilasci e vincoli rilasci
						if (newMember.AnalysisType == AnalysisPart.AnalysisTypeEnum.FRAME) {
							FrameRls release = this.CreateFrameRelease(analysisPart, newMember);
							actualModel.AddFrameRelease(release);
						}

						// If ProfileController already knows a similar section, checked as
						// vertical or horizontal according to the member, the member takes it;
						// otherwise this section is registered with actualModel.
						Section similarStartSection = (newMember.IsVertical) ? ProfileController.GetSimilarSectionForVertical(profileStart) : ProfileController.GetSimilarSectionForHorizontal(profileStart);
						if (similarStartSection != null) {
							newMember.StartSection = similarStartSection;
						} else {
							actualModel.AddSection(profileStart);
						}

						Section similarEndSection = (newMember.IsVertical) ? ProfileController.GetSimilarSectionForVertical(profileEnd) : ProfileController.GetSimilarSectionForHorizontal(profileEnd);
						if (similarEndSection != null) {
							newMember.EndSection = similarEndSection;
						} else {
							actualModel.AddSection(profileEnd);
						}

						// Under TSM with a configured attribute name, the external GUID is read
						// from the Tekla part, and a missing property leaves it unset.
						if (exportFormat == ExportFormatEnum.TSM && !string.IsNullOrEmpty(this.externalGuidUDA)) {
							string guid = string.Empty;
							if (teklaPart.GetReportProperty(this.externalGuidUDA, ref guid)) {
								newMember.ExternalGuid = guid;
							}
						}
						actualModel.AddElement(newMember);
						modelPart.AddElement(newMember);
						relativeElementalPosition++;
					}
				}

				// Reached only when the part had no analysis bars; each analysis area becomes a
				// plate numbered by progress within the part.
				if (isPart) {
					IEnumerator enumerator = analysisPart.AnalysisAreas.GetEnumerator();
					int progress = 0;
					while (enumerator.MoveNext()) {
						//Creazione thickness e materiale
						Material material = this.CreateMaterialForPlate(analysisPart);
						// A material is built and added for each area, not once per part.
						actualModel.AddMaterial(material);

						AnalysisArea candidateArea = enumerator.Current as AnalysisArea;
						if (candidateArea != null) {
							Plate newPlate = this.CreatePlate(analysisPart, candidateArea,
								modelPart, material, ref plateThicknessId);
							newPlate.Progress = progress;
							++progress;
							actualModel.AddElement(newPlate);
							if (exportFormat == ExportFormatEnum.TSM && !string.IsNullOrEmpty(this.externalGuidUDA)) {
								string szguid = string.Empty;
								if (teklaPart.GetReportProperty(this.externalGuidUDA, ref szguid)) {
									newPlate.ExternalGuid = szguid;
								}
							}
							modelPart.AddElement(newPlate);
						}
					}
				}
				actualModel.AddModelPart(modelPart);
			}
		}

		/// <summary>
		/// Metodo privato che si occupa di recuperare dal modello Tekla la sezione associata ad un membro
		/// </summary>
		private Section CreateSectionForMember(AnalysisBar analysisBar, Part part, bool useAlwaysCenterPosition = false) {
			// Copies the bar's start profile values and the Tekla part's position; this reads the
			// part, so it must not be null.
			Section profile = new Section();

			profile.A = analysisBar.ProfileStart.A;
			profile.Avy = analysisBar.ProfileStart.Avy;
			profile.Avz = analysisBar.ProfileStart.Avz;
			profile.G = analysisBar.ProfileStart.G;
			profile.ID = analysisBar.ProfileStart.ID.ID;
			profile.It = analysisBar.ProfileStart.It;
			profile.Iw = analysisBar.ProfileStart.Iw;
			profile.Iy = analysisBar.ProfileStart.Iy;
			profile.Iyy = analysisBar.ProfileStart.Iyy;
			profile.Iz = analysisBar.ProfileStart.Iz;
			profile.Izz = analysisBar.ProfileStart.Izz;
			profile.Name = analysisBar.ProfileStart.Name;
			profile.Wplyy = analysisBar.ProfileStart.Wplyy;
			profile.Wplzz = analysisBar.ProfileStart.Wplzz;
			profile.Wyy = analysisBar.ProfileStart.Wyy;
			profile.Wzz = analysisBar.ProfileStart.Wzz;

			profile.PlanePosition = part.Position.Plane;
			profile.OffsetPlane = part.Position.PlaneOffset;
			profile.DepthPosition = part.Position.Depth;
			profile.OffsetDepth = part.Position.DepthOffset;
			profile.RotationPosition = part.Position.Rotation;
			profile.OffsetRotation = part.Position.RotationOffset;

			// Plane and depth are forced to MIDDLE; the offset values copied above stay as they
			// are.
			if (useAlwaysCenterPosition) {
				profile.PlanePosition = Position.PlaneEnum.MIDDLE;
				profile.DepthPosition = Position.DepthEnum.MIDDLE;
			}

			string udaWarping = string.Empty;

			part.GetUserProperty(WARPING_EFFECT_UDA, ref udaWarping);
			// Any letter case of YES counts, such as yes or Yes; empty or any other value means no
			// warping.
			profile.UseWarpingEffect = udaWarping.ToUpper().CompareTo("YES") == 0;

			//Inserisco le caratteristiche dell'eventuale subsezioni del profilo 
			profile.Type = ProfileType.UNDEFINED;
			// The first subsection, if any, supplies the dimensions and type. A name beginning
			// with TC or LC then overrides them with values that ProfileController parses from the
			// name.
			AnalysisSubSection subsection = GetSubsection(analysisBar.ProfileStart);
			if (subsection != null) {
				profile.H = subsection.H;
				profile.B = subsection.B;
				profile.Tw = subsection.TW;
				profile.Tf = subsection.TF;
				profile.B1 = subsection.B1;
				profile.B2 = subsection.B2;
				profile.B3 = subsection.B3;
				profile.B4 = subsection.B4;
				profile.T1 = subsection.T1;
				profile.T2 = subsection.T2;
				profile.T3 = subsection.T3;
				profile.T4 = subsection.T4;
				profile.Type = GetSubsectionType(analysisBar.ProfileStart, subsection);
			}
			if (profile.Name.StartsWith("TC")) {
				double height = 0;
				double width = 0;
				double webHeight = 0;
				double flangeHeight = 0;
				ProfileController.GetTCParameters(profile.Name, ref height, ref width, ref webHeight, ref flangeHeight);
				profile.H = height;
				profile.B = width;
				profile.Tw = webHeight;
				profile.Tf = flangeHeight;
				profile.Type = ProfileType.T;
			}
			if (profile.Name.StartsWith("LC")) {
				double height = 0;
				double width = 0;
				double webHeight = 0;
				double flangeHeight = 0;
				ProfileController.GetLcParameters(profile.Name, ref height, ref width, ref webHeight, ref flangeHeight);
				profile.H = height;
				profile.B = width;
				profile.Tw = webHeight;
				profile.Tf = flangeHeight;
				profile.Type = ProfileType.L;
			}
			return profile;
		}

		/// <summary>
		/// Metodo privato che si occupa di recuperare dal modello Tekla il materiale associato alla parte
		/// </summary>
		private Material CreateMaterialForMember(AnalysisPart analysisPart, AnalysisMember member) {
			// Name, ID and type come from the part's material, and the physical values from the
			// member's material. Density is divided by 10^9 and the elastic modulus by 10^6, so a
			// modulus of 2.1e11 becomes 210000.
			Material material = new Material();
			material.ID = analysisPart.Material.ID.ID;
			material.Name = analysisPart.Material.Name;
			material.MassDensity = member.Material.Density / Math.Pow(10, 9);
			material.PoissonRatio = member.Material.PoissonsRatio;
			material.ThermalCoefficient = member.Material.ThermalDilatation;
			material.YoungModulus = member.Material.ModulusOfElasticity / Math.Pow(10, 6);
			// Steel maps to 1, concrete to 2 and wood to 3; any other type also falls to 2.
			switch (analysisPart.Material.MaterialType) {
				case AnalysisMaterial.MaterialTypeEnum.STEEL:
					material.Category = 1;
					break;
				case AnalysisMaterial.MaterialTypeEnum.CONCRETE:
					material.Category = 2;
					break;
				case AnalysisMaterial.MaterialTypeEnum.WOOD:
					material.Category = 3;
					break;
				default:
					material.Category = 2;
					break;
			}
			// A zero ID becomes 9999 and an empty name becomes undefined, so every material has an
			// ID and a name.
			if (material.ID == 0) {
				material.ID = 9999;
			}
			material.Name = analysisPart.Material.Name;
			if (material.Name.Equals(string.Empty)) {
				material.Name = "undefined";
			}

			return material;
		}

		/// <summary>
		/// Crea un nuovo Member con tutti i dettagli per la sua visualizzazione
		/// </summary>
		private Member CreateNewMember(AnalysisPart analysisPart,
			AnalysisBar analysisBar, AnalysisMember member, Part part, Material material, Node startNode, Node endNode, Section startSection, Section endSection) {
			// Select loads the member's data. ID is the label number, on which the comparisons
			// key. ModelID is the Tekla part it comes from, and an empty GUID on that part is
			// replaced by the GUID the model reports for its identifier.
			member.Select();

			Member memberCandidate = new Member();
			memberCandidate.ID = member.Label.Number;
			memberCandidate.AnalysisID = member.ID.ID;
			memberCandidate.ModelID = member.FatherObjectID.ID;
			memberCandidate.ModelGUID = member.FatherObjectID.GUID.ToString();

			if (member.FatherObjectID.GUID == System.Guid.Empty) {
				string guid = model.GetGUIDByIdentifier(member.FatherObjectID);
				memberCandidate.ModelGUID = guid.ToString();
			}

			memberCandidate.Material = material;
			memberCandidate.StartNode = startNode;
			memberCandidate.StartSection = startSection;
			memberCandidate.EndNode = endNode;
			memberCandidate.EndSection = endSection;
			memberCandidate.UpDirection = analysisPart.UpDirection;
			memberCandidate.AnalysisType = analysisBar.AnalysisType;
			memberCandidate.AnalysisMember = member;
			memberCandidate.AnalysisPart = analysisPart;

			return memberCandidate;
		}

		/// <summary>
		/// Crea un nuovo offset per l'estremità della trave
		/// </summary>
		private void CreateBeamEndOffset(Part part, int memberIndex, int positionsCount,
														ref Member newMember, ref Vector lastStartOffset, ref Vector lastEndOffset) {
			// Only Beams get offsets; other parts leave them unset. Each offset is the original
			// beam end minus the analysis node, with the beam ends swapped first when the beam's
			// start lies nearer the member's end. For example, beam start (0,0,0) and member start
			// node (0,0,150) give a start offset of (0,0,-150).
			if (part is Beam) {
				Beam beam = part as Beam;

				Point originalStart = beam.StartPoint;
				Point originalEnd = beam.EndPoint;

				Point newMemberStart = new Point(newMember.StartNode.X, newMember.StartNode.Y, newMember.StartNode.Z);
				Point newMemberEnd = new Point(newMember.EndNode.X, newMember.EndNode.Y, newMember.EndNode.Z);

				Vector firstStartCalculated = null;
				Vector firstEndCalculated = null;
				Vector finalStart = new Vector(newMemberStart);
				Vector finalEnd = new Vector(newMemberEnd);

				if (Distance.PointToPoint(originalStart, newMemberStart) < Distance.PointToPoint(originalStart, newMemberEnd)) {
					firstStartCalculated = new Vector(originalStart);
					firstEndCalculated = new Vector(originalEnd);
				} else {
					firstStartCalculated = new Vector(originalEnd);
					firstEndCalculated = new Vector(originalStart);
				}

				newMember.StartOffset = new Vector((Point)firstStartCalculated - (Point)finalStart);
				newMember.EndOffset = new Vector((Point)firstEndCalculated - (Point)finalEnd);

				// Offsets are rounded to whole units, so -149.6 becomes -150.
				newMember.StartOffset.X = Math.Round(newMember.StartOffset.X);
				newMember.StartOffset.Y = Math.Round(newMember.StartOffset.Y);
				newMember.StartOffset.Z = Math.Round(newMember.StartOffset.Z);
				newMember.EndOffset.X = Math.Round(newMember.EndOffset.X);
				newMember.EndOffset.Y = Math.Round(newMember.EndOffset.Y);
				newMember.EndOffset.Z = Math.Round(newMember.EndOffset.Z);

				// On a bar with more than two positions, the first member keeps its start offset
				// and gets a zero end offset. The member at index positionsCount-2 takes the
				// carried start offset and keeps its own end offset. Any member in between takes
				// both carried offsets. With two positions, the single member keeps both computed
				// offsets.
				if (memberIndex == 0) {
					if (positionsCount > 2) {
						newMember.EndOffset = new Vector(0, 0, 0);
					}
				} else if (memberIndex == positionsCount - 2) {
					newMember.StartOffset = lastStartOffset;
				} else {
					newMember.StartOffset = lastStartOffset;
					newMember.EndOffset = lastEndOffset;
				}

				// Saves this member's final offsets for the next member of the same bar.
				lastStartOffset = newMember.StartOffset;
				lastEndOffset = newMember.EndOffset;
			}
		}

		/// <summary>
		/// Aggiorna i valori di depth e plane offset in maniera da corrispondere a il cardinal point applicato all'elemento
		/// </summary>
		private void AdjustDepthPlaneOffsets(AnalysisBar analysisBar, Part part, Section startSection, ref Member newMember) {
			// For twin profiles, the plane starts from the bar's cardinal point and is then
			// derived from the part's offsets with a 0.0001 tolerance. DepthOffset 0, +B/2 and
			// -B/2 give MIDDLE, BEHIND and FRONT; PlaneOffset B1/2, H+B1 and -H give MIDDLE, RIGHT
			// and LEFT. For example, B 200 with DepthOffset 100 gives BEHIND. An unmatched depth
			// offset leaves DepthPosition unchanged.
			if (startSection.Type == ProfileType.TWIN_C1 || startSection.Type == ProfileType.TWIN_C2 || startSection.Type == ProfileType.TWIN_L1 || startSection.Type == ProfileType.TWIN_L2) {
				double distancePoint = startSection.B1;
				double width = startSection.B;
				double height = startSection.H;

				newMember.PlanePosition = MapCardinalPointToPlane(analysisBar.CardinalPoint);

				if (System.Math.Abs(part.Position.DepthOffset) < 0.0001) {
					newMember.DepthPosition = Position.DepthEnum.MIDDLE;
				} else if (System.Math.Abs(part.Position.DepthOffset - width / 2) < 0.0001) {
					newMember.DepthPosition = Position.DepthEnum.BEHIND;
				} else if (System.Math.Abs(part.Position.DepthOffset + width / 2) < 0.0001) {
					newMember.DepthPosition = Position.DepthEnum.FRONT;
				}

				if (System.Math.Abs(part.Position.PlaneOffset - distancePoint / 2) < 0.0001) {
					newMember.PlanePosition = Position.PlaneEnum.MIDDLE;
				} else if (System.Math.Abs(part.Position.PlaneOffset - height - distancePoint) < 0.0001) {
					newMember.PlanePosition = Position.PlaneEnum.RIGHT;
				} else if (System.Math.Abs(part.Position.PlaneOffset + height) < 0.0001) {
					newMember.PlanePosition = Position.PlaneEnum.LEFT;
				}

				newMember.RotationPosition = part.Position.Rotation;
				newMember.OffsetDepth = part.Position.DepthOffset;
				// The stored plane offset drops half the gap B1, so B1 10 with PlaneOffset 5 gives
				// 0.
				newMember.OffsetPlane = part.Position.PlaneOffset - (distancePoint / 2);
			} else {
				// Other profiles copy the part's position and offsets unchanged.
				newMember.PlanePosition = part.Position.Plane;
				newMember.DepthPosition = part.Position.Depth;
				newMember.RotationPosition = part.Position.Rotation;
				newMember.OffsetDepth = part.Position.DepthOffset;
				newMember.OffsetPlane = part.Position.PlaneOffset;
			}
		}

		/// <summary>
		/// Metodo privato che crea il rilascio di frame dall'oggetto di tekla
		/// </summary>
		private FrameRls CreateFrameRelease(AnalysisPart analysisPart, Member newMember) {
			// Reads the part-level bar end conditions, so every member of one part gets the same
			// releases. The index order is Ux, Uy, Uz, Mx, My, Mz for both connectivity types and
			// spring values.
			FrameRls frameReleases = new FrameRls();

			frameReleases.MemberId = newMember.ID;

			frameReleases.StartTypeUx = analysisPart.AnalysisPartBarAttributes.BarStartCondition.Connectivity.Connectivity[0];
			frameReleases.StartTypeUy = analysisPart.AnalysisPartBarAttributes.BarStartCondition.Connectivity.Connectivity[1];
			frameReleases.StartTypeUz = analysisPart.AnalysisPartBarAttributes.BarStartCondition.Connectivity.Connectivity[2];
			frameReleases.StartTypeMx = analysisPart.AnalysisPartBarAttributes.BarStartCondition.Connectivity.Connectivity[3];
			frameReleases.StartTypeMy = analysisPart.AnalysisPartBarAttributes.BarStartCondition.Connectivity.Connectivity[4];
			frameReleases.StartTypeMz = analysisPart.AnalysisPartBarAttributes.BarStartCondition.Connectivity.Connectivity[5];

			frameReleases.EndTypeUx = analysisPart.AnalysisPartBarAttributes.BarEndCondition.Connectivity.Connectivity[0];
			frameReleases.EndTypeUy = analysisPart.AnalysisPartBarAttributes.BarEndCondition.Connectivity.Connectivity[1];
			frameReleases.EndTypeUz = analysisPart.AnalysisPartBarAttributes.BarEndCondition.Connectivity.Connectivity[2];
			frameReleases.EndTypeMx = analysisPart.AnalysisPartBarAttributes.BarEndCondition.Connectivity.Connectivity[3];
			frameReleases.EndTypeMy = analysisPart.AnalysisPartBarAttributes.BarEndCondition.Connectivity.Connectivity[4];
			frameReleases.EndTypeMz = analysisPart.AnalysisPartBarAttributes.BarEndCondition.Connectivity.Connectivity[5];

			frameReleases.StartValueUx = analysisPart.AnalysisPartBarAttributes.BarStartCondition.Connectivity.Spring[0];
			frameReleases.StartValueUy = analysisPart.AnalysisPartBarAttributes.BarStartCondition.Connectivity.Spring[1];
			frameReleases.StartValueUz = analysisPart.AnalysisPartBarAttributes.BarStartCondition.Connectivity.Spring[2];
			frameReleases.StartValueMx = analysisPart.AnalysisPartBarAttributes.BarStartCondition.Connectivity.Spring[3];
			frameReleases.StartValueMy = analysisPart.AnalysisPartBarAttributes.BarStartCondition.Connectivity.Spring[4];
			frameReleases.StartValueMz = analysisPart.AnalysisPartBarAttributes.BarStartCondition.Connectivity.Spring[5];

			frameReleases.EndValueUx = analysisPart.AnalysisPartBarAttributes.BarEndCondition.Connectivity.Spring[0];
			frameReleases.EndValueUy = analysisPart.AnalysisPartBarAttributes.BarEndCondition.Connectivity.Spring[1];
			frameReleases.EndValueUz = analysisPart.AnalysisPartBarAttributes.BarEndCondition.Connectivity.Spring[2];
			frameReleases.EndValueMx = analysisPart.AnalysisPartBarAttributes.BarEndCondition.Connectivity.Spring[3];
			frameReleases.EndValueMy = analysisPart.AnalysisPartBarAttributes.BarEndCondition.Connectivity.Spring[4];
			frameReleases.EndValueMz = analysisPart.AnalysisPartBarAttributes.BarEndCondition.Connectivity.Spring[5];

			return frameReleases;
		}

		/// <summary>
		/// Metodo privato che crea una Plate dall'oggetto di tekla
		/// </summary>
		private Plate CreatePlate(AnalysisPart analysisPart, AnalysisArea analysisArea, ModelPart modelPart, Material material, ref int plateThicknessId) {

			Plate newPlate = new Plate();
			newPlate.Material = material;

			// The label plus plateIndexAddingValue becomes the plate's ID, and the Tekla part
			// behind the area becomes its ModelID.
			newPlate.ID = analysisArea.Label.Number + plateIndexAddingValue;
			newPlate.ModelGUID = analysisArea.FatherObjectID.GUID.ToString();

			if (analysisArea.FatherObjectID.GUID == System.Guid.Empty) {
				string guid = this.model.GetGUIDByIdentifier(analysisArea.FatherObjectID);
				newPlate.ModelGUID = guid.ToString();
			}
			newPlate.ModelID = analysisArea.FatherObjectID.ID;
			newPlate.AnalysisType = analysisArea.AnalysisType;
			newPlate.AnalysisClass = analysisPart.AnalysisPartAnalysisProperties.AnalysisClass;
			Part part = (Part)modelPart.Tag;

			// Starts from the area's thickness; the offset stays 0, so every plate's thickness is
			// registered without an offset.
			double logicalThickValue = analysisArea.Thickness;
			double offsetThickValue = 0;

			if (part != null) {
				if (logicalThickValue == 0) {
					try {
						// Fallback when the area reports zero thickness: the profile string
						// without PL, with dots turned into the current decimal separator, so
						// PL12.5 gives 12.5. A string that does not parse leaves 0.
						logicalThickValue = Convert.ToDouble(part.Profile.ProfileString.Replace("PL", string.Empty).Replace(".", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator));
						logicalThickValue = Math.Round(logicalThickValue, 2);
					} catch (Exception) {
					}
				}
			}

			// An existing thickness with the same value is reused, matched by material when the
			// export format keeps materials apart and with -1 otherwise. Only a new one consumes
			// plateThicknessId, so IDs run 1, 2, 3 across the whole acquisition.
			Thickness thicknessSearched = ExportFormatHandler.CheckIfDistinctThicknessByMaterial(exportFormat) ? ProfileController.GetSimilarThickness(logicalThickValue, offsetThickValue, newPlate.Material.ID) : ProfileController.GetSimilarThickness(logicalThickValue, offsetThickValue, -1);
			if (thicknessSearched == null) {
				if (ExportFormatHandler.CheckIfDistinctThicknessByMaterial(exportFormat)) {
					thicknessSearched = ProfileController.CreateThickness(plateThicknessId++, logicalThickValue, offsetThickValue, newPlate.Material.ID);
				} else {
					thicknessSearched = ProfileController.CreateThickness(plateThicknessId++, logicalThickValue, offsetThickValue, -1);
				}
			}
			newPlate.Thickness = thicknessSearched;

			// Outline nodes are taken from actualModel by label, in area order; labels not found
			// are skipped.
			IEnumerator enumeratorPositions = analysisArea.Area.Positions.GetEnumerator();
			while (enumeratorPositions.MoveNext()) {
				AnalysisPosition analysisPosition = enumeratorPositions.Current as AnalysisPosition;
				if (analysisPosition != null) {
					Node node = this.actualModel.GetNodeById(analysisPosition.Node.Label.Number);
					if (node != null) {
						newPlate.Nodes.Add(node);
					}
				}
			}
			// Each hole becomes one node list in Openings, with unknown labels dropped the same
			// way.
			if (analysisArea.AreaHoles != null) {
				foreach (AnalysisAreaPolygon analysisAreaPolygon in analysisArea.AreaHoles) {
					List<Node> currentHole = new List<Node>();
					foreach (AnalysisPosition analysisPosition in analysisAreaPolygon.Positions) {
						Node node = this.actualModel.GetNodeById(analysisPosition.Node.Label.Number);
						if (node != null) {
							currentHole.Add(node);
						}
					}
					newPlate.Openings.Add(currentHole);
				}
			}
			return newPlate;
		}

		private Material CreateMaterialForPlate(AnalysisPart analysisPart) {
			// Uses the same rules as CreateMaterialForMember, except that every value comes from
			// the part's material and a modulus that scales to 0 becomes 1.
			Material material = new Material();
			material.ID = analysisPart.Material.ID.ID;
			if (material.ID == 0) {
				material.ID = 9999;
			}
			material.Name = analysisPart.Material.Name;
			if (material.Name.Equals(string.Empty)) {
				material.Name = "undefined";
			}
			material.MassDensity = analysisPart.Material.Density / Math.Pow(10, 9);
			material.PoissonRatio = analysisPart.Material.PoissonsRatio;
			material.ThermalCoefficient = analysisPart.Material.ThermalDilatation;
			material.YoungModulus = analysisPart.Material.ModulusOfElasticity / Math.Pow(10, 6);
			if (material.YoungModulus == 0) {
				material.YoungModulus = 1;
			}
			switch (analysisPart.Material.MaterialType) {
				case AnalysisMaterial.MaterialTypeEnum.STEEL:
					material.Category = 1;
					break;
				case AnalysisMaterial.MaterialTypeEnum.CONCRETE:
					material.Category = 2;
					break;
				case AnalysisMaterial.MaterialTypeEnum.WOOD:
					material.Category = 3;
					break;
				default:
					material.Category = 2;
					break;
			}
			return material;
		}

		/// <summary>
		/// Metodo privato che si occupa di caricare i carichi del modello Tekla
		/// </summary>
		private void AcquireLoads(ref Dictionary<int, AnalysisMember> membersAnalyzed) {
			// Load groups are read first, because member and node loads find their group by ID in
			// actualModel.
			AnalysisObjectSelector obSelector = analysis.GetAnalysisObjectSelector();
			AnalysisObjectEnumerator analLoadGroups = obSelector.GetAllObjectsWithType(AnalysisObject.AnalysisObjectEnum.ANALYSIS_LOAD_GROUP, this.analysisModel.AnalysisModelName);
			while (analLoadGroups.MoveNext()) {
				AnalysisLoadGroup analLoadGroup = analLoadGroups.Current as AnalysisLoadGroup;
				if (analLoadGroup != null) {
					LoadGroup loadGroup = CreateLoadGroup(analLoadGroup);
					this.actualModel.AddLoadGroup(loadGroup);
				}
			}

			// The enumerator variable is reused for decomposed member loads and then node loads.
			// Loads whose builder returns null, because no matching group exists, are dropped.
			analLoadGroups = obSelector.GetAllObjectsWithType(AnalysisObject.AnalysisObjectEnum.ANALYSIS_MEMBER_LOAD_DECOMPOSED, this.analysisModel.AnalysisModelName);
			while (analLoadGroups.MoveNext()) {
				AnalysisDecomposedMemberLoad analMemberLoad = analLoadGroups.Current as AnalysisDecomposedMemberLoad;
				if (analMemberLoad != null) {
					MemberLoad memberLoad = CreateMemberLoad(analMemberLoad, membersAnalyzed);
					if (memberLoad == null)
						continue;
					this.actualModel.AddMemberLoad(memberLoad);
				}
			}

			analLoadGroups = obSelector.GetAllObjectsWithType(AnalysisObject.AnalysisObjectEnum.ANALYSIS_NODE_LOAD_DECOMPOSED, this.analysisModel.AnalysisModelName);
			while (analLoadGroups.MoveNext()) {
				AnalysisDecomposedNodeLoad analNodeLoad = analLoadGroups.Current as AnalysisDecomposedNodeLoad;
				if (analNodeLoad != null) {
					NodalLoad nodeLoad = CreateNodalLoad(analNodeLoad);
					if (nodeLoad == null)
						continue;
					this.actualModel.AddNodeLoad(nodeLoad);
				}
			}
		}

		/// <summary>
		/// Metodo privato che si occupa di creare un gruppo di carichei da inserire nel plugin
		/// </summary>
		private LoadGroup CreateLoadGroup(AnalysisLoadGroup analysisLoadGroup) {
			//Creazione load group
			LoadGroup loadGroup = new LoadGroup();
			// ID and name come from the analysis group, which is also kept as TeklaLoadGroup so
			// later lookups by name can reach Tekla.
			loadGroup.ID = analysisLoadGroup.ID.ID;
			loadGroup.Name = analysisLoadGroup.Name;
			loadGroup.TeklaLoadGroup = analysisLoadGroup;

			//Recupero il loadgroup di tekla
			Tekla.Structures.Model.LoadGroup teklaLoadGroup = GetLoadGroupByAnalysisLoadGroup(analysisLoadGroup);

			//Se quello di tekla è corretto lo aggiungo alla mappa
			if (teklaLoadGroup != null && !map2AnalysisLoadGroup.ContainsKey(teklaLoadGroup)) {
				// Records the pairing of the Tekla group with the analysis group; a Tekla group
				// already present keeps its first analysis group.
				map2AnalysisLoadGroup.Add(teklaLoadGroup, analysisLoadGroup);
			}

			return loadGroup;
		}

		/// <summary>
		/// Metodo privato che si occupa di creare un memberload da inserire nel plugin
		/// </summary>
		private MemberLoad CreateMemberLoad(AnalysisDecomposedMemberLoad analysisMemberLoad, Dictionary<int, AnalysisMember> membersAnalyzed) {

			MemberLoad memberLoad = new MemberLoad();
			memberLoad.ID = analysisMemberLoad.ModelLoadID.ID;
			// The attached analysis member is looked up in membersAnalyzed and its label becomes
			// BeamId; an ID not recorded there throws KeyNotFoundException.
			memberLoad.BeamId = membersAnalyzed[analysisMemberLoad.ObjectAttachedToID.ID].Label.Number;
			memberLoad.CSCode = analysisMemberLoad.CSCode == AnalysisDecomposedLoad.LoadCoordinateEnum.LOCAL ? 1 : 0;
			Member member = this.actualModel.GetElementById(memberLoad.BeamId) as Member;
			// EndDistance is measured from the member start: length 6000 with an analysis end
			// distance of 1000 gives 5000. StartDistance is rounded to whole units, while
			// EndDistance and the values are rounded to two decimals. An unknown member gives
			// length 0.
			double memberLength = (member == null) ? 0 : member.GetLength();
			memberLoad.StartDistance = Math.Round(analysisMemberLoad.StartDistance);
			memberLoad.EndDistance = Math.Round(memberLength - analysisMemberLoad.EndDistance, 2);
			memberLoad.EndValue = Math.Round(analysisMemberLoad.EndValue, 2);
			memberLoad.TeklaMemberLoad = analysisMemberLoad;

			// Swaps the distances so StartDistance never exceeds EndDistance; start 4000 and end
			// 1000 become 1000 and 4000.
			if (memberLoad.StartDistance > memberLoad.EndDistance) {
				double temp = memberLoad.StartDistance;
				memberLoad.StartDistance = memberLoad.EndDistance;
				memberLoad.EndDistance = temp;
			}

			LoadGroup candidateToBeSet = this.actualModel.GetLoadGroupById(analysisMemberLoad.ModelLoadGroupID.ID);
			if (candidateToBeSet != null) {
				memberLoad.LoadGroup = candidateToBeSet;
			} else {
				return null;
			}

			// The enum value as an int becomes the load type that InsertNewMemberLoads branches
			// on.
			memberLoad.LoadType = (int)analysisMemberLoad.AnalysisLoadType;
			memberLoad.StartValue = Math.Round(analysisMemberLoad.StartValue, 2);

			return memberLoad;
		}

		/// <summary>
		/// Metodo privato che si occupa di creare un carico nodale da inserire nel plugin
		/// </summary>
		private NodalLoad CreateNodalLoad(AnalysisDecomposedNodeLoad analysisNodeLoad) {
			// Force and moment are copied as vectors. A load whose group is missing in actualModel
			// yields null and is dropped by AcquireLoads.
			NodalLoad nodalLoad = new NodalLoad();
			nodalLoad.ID = analysisNodeLoad.ModelLoadID.ID;
			nodalLoad.Force = analysisNodeLoad.F;

			LoadGroup candidateToBeSet = this.actualModel.GetLoadGroupById(analysisNodeLoad.ModelLoadGroupID.ID);
			if (candidateToBeSet != null) {
				nodalLoad.LoadGroup = candidateToBeSet;
			} else {
				return null;
			}

			nodalLoad.Moment = analysisNodeLoad.M;
			// The attached object is matched by node ModelID, which AcquireNodes sets to the
			// analysis node ID, and that node's label becomes NodeId; no match gives 0.
			nodalLoad.NodeId = (this.actualModel.GetNodeByModelId(analysisNodeLoad.ObjectAttachedToID.ID) != null)
				? this.actualModel.GetNodeByModelId(analysisNodeLoad.ObjectAttachedToID.ID).ID : 0;
			nodalLoad.TeklaNodeLoad = analysisNodeLoad;
			return nodalLoad;
		}

		/// <summary>
		/// Metodo privato che si occupa di caricare i rigid links del modello Tekla
		/// </summary>
		private void AcquireRigidLinks() {
			// Each node link becomes a RigidLink whose ends are looked up by label; a label
			// missing from actualModel leaves that end null.
			AnalysisObjectSelector obSelector = analysis.GetAnalysisObjectSelector();
			AnalysisObjectEnumerator analLinks = obSelector.GetAllObjectsWithType(AnalysisObject.AnalysisObjectEnum.ANALYSIS_NODE_LINK, this.analysisModel.AnalysisModelName);
			while (analLinks.MoveNext()) {
				AnalysisNodeLink analNodeLink = analLinks.Current as AnalysisNodeLink;

				if (analNodeLink != null) {
					RigidLink rigidLink = new RigidLink();
					rigidLink.ID = analNodeLink.ID.ID;
					rigidLink.StartNode = actualModel.GetNodeById(analNodeLink.StartNode.Label.Number);
					rigidLink.EndNode = actualModel.GetNodeById(analNodeLink.EndNode.Label.Number);

					ActualModel.AddRigidLink(rigidLink);
				}
			}
		}

		/// <summary>
		/// Metodo privato che restituisce la subsection associata alla sezione
		/// </summary>
		private AnalysisSubSection GetSubsection(AnalysisCrossSection profile) {
			// Returns the first subsection of the cross section, or null when it has none.
			AnalysisSubSection subsection = null;
			IEnumerator enumerator = profile.AnalysisSubSections.GetEnumerator();
			while (enumerator.MoveNext()) {
				subsection = (AnalysisSubSection)enumerator.Current;
				break;
			}

			return subsection; // Restituisce la subsection 0 se esistente altrimenti nulla
		}

		/// <summary>
		/// Mappa la subsection di Tekla in un tipo del plugin
		/// </summary>
		private ProfileType GetSubsectionType(AnalysisCrossSection profile, AnalysisSubSection subSection) {
			// Maps the subsection kind to the plugin's ProfileType; unlisted kinds give UNDEFINED.
			try {
				switch (subSection.Type) {
					//Angular Sections
					case AnalysisSubSection.AnalysisSubSectionTypeEnum.ANGLE:
						return ProfileType.SB;

					//T Sections
					case AnalysisSubSection.AnalysisSubSectionTypeEnum.T:
						return ProfileType.T;
					case AnalysisSubSection.AnalysisSubSectionTypeEnum.T_FLIPPED:
						return ProfileType.T_INVERTED;

					//C Sections
					case AnalysisSubSection.AnalysisSubSectionTypeEnum.TC:
						return ProfileType.H;
					case AnalysisSubSection.AnalysisSubSectionTypeEnum.IPE:
						return ProfileType.H;

					case AnalysisSubSection.AnalysisSubSectionTypeEnum.LC:
						return ProfileType.L;

					//Specialized sections
					case AnalysisSubSection.AnalysisSubSectionTypeEnum.ZeD:
						return ProfileType.Z;

					case AnalysisSubSection.AnalysisSubSectionTypeEnum.C:
						return ProfileType.C;

					//Tub sections
					case AnalysisSubSection.AnalysisSubSectionTypeEnum.TUB:
						return ProfileType.RECT_PIPE;
					case AnalysisSubSection.AnalysisSubSectionTypeEnum.SQUARE_TUB:
						return ProfileType.SR;
					case AnalysisSubSection.AnalysisSubSectionTypeEnum.CIRCULAR_TUB:
						return ProfileType.PIPE;

					case AnalysisSubSection.AnalysisSubSectionTypeEnum.GENERIC:
						// A GENERIC subsection on a profile named with the RCDL prefix counts as
						// an inverted T; other generic ones are USER_DEFINED.
						if (profile.Name.StartsWith("RCDL")) {
							return ProfileType.T_INVERTED;
						}
						return ProfileType.USER_DEFINED;
					case AnalysisSubSection.AnalysisSubSectionTypeEnum.DOUBLE_LEG_ANGLE_OUT:
						return ProfileType.TWIN_L1;
					case AnalysisSubSection.AnalysisSubSectionTypeEnum.DOUBLE_LEG_ANGLE_IN:
						return ProfileType.TWIN_L2;
					case AnalysisSubSection.AnalysisSubSectionTypeEnum.DOUBLE_TC_OUT:
						return ProfileType.TWIN_C1;
					case AnalysisSubSection.AnalysisSubSectionTypeEnum.DOUBLE_TC_IN:
						return ProfileType.TWIN_C2;

					default:
						return ProfileType.UNDEFINED;
				}
			} catch (Exception) {
				// Any exception while reading the type falls back to USER_DEFINED.
				return ProfileType.USER_DEFINED;
			}
		}

		/// <summary>
		/// Mappa il cardinal point dell'asta analitica nella posizione plane di Tekla
		/// </summary>
		private Position.PlaneEnum MapCardinalPointToPlane(AnalysisBar.CardinalPointEnum cardinalPoint) {
			// Only the horizontal part of the cardinal point matters: LEFT, CENTER and RIGHT
			// columns give LEFT, MIDDLE and RIGHT whatever the row, and unknown values give
			// MIDDLE.
			switch (cardinalPoint) {
				case AnalysisBar.CardinalPointEnum.TOP_CENTER:
					return Position.PlaneEnum.MIDDLE;
				case AnalysisBar.CardinalPointEnum.TOP_LEFT:
					return Position.PlaneEnum.LEFT;
				case AnalysisBar.CardinalPointEnum.TOP_RIGHT:
					return Position.PlaneEnum.RIGHT;

				case AnalysisBar.CardinalPointEnum.MIDDLE_CENTER:
					return Position.PlaneEnum.MIDDLE;
				case AnalysisBar.CardinalPointEnum.MIDDLE_LEFT:
					return Position.PlaneEnum.LEFT;
				case AnalysisBar.CardinalPointEnum.MIDDLE_RIGHT:
					return Position.PlaneEnum.RIGHT;

				case AnalysisBar.CardinalPointEnum.BOTTOM_CENTER:
					return Position.PlaneEnum.MIDDLE;
				case AnalysisBar.CardinalPointEnum.BOTTOM_LEFT:
					return Position.PlaneEnum.LEFT;
				case AnalysisBar.CardinalPointEnum.BOTTOM_RIGHT:
					return Position.PlaneEnum.RIGHT;

				default:
					return Position.PlaneEnum.MIDDLE;
			}
		}

		/// <summary>
		/// Mappa il cardinal point dell'asta analitica nella posizione depth di Tekla
		/// </summary>
		private Position.DepthEnum MapCardinalPointToDepth(AnalysisBar.CardinalPointEnum cardinalPoint) {
			// Only the vertical part matters: the TOP, MIDDLE and BOTTOM rows give FRONT, MIDDLE
			// and BEHIND, and unknown values give MIDDLE.
			switch (cardinalPoint) {
				case AnalysisBar.CardinalPointEnum.TOP_CENTER:
					return Position.DepthEnum.FRONT;
				case AnalysisBar.CardinalPointEnum.TOP_LEFT:
					return Position.DepthEnum.FRONT;
				case AnalysisBar.CardinalPointEnum.TOP_RIGHT:
					return Position.DepthEnum.FRONT;

				case AnalysisBar.CardinalPointEnum.MIDDLE_CENTER:
					return Position.DepthEnum.MIDDLE;
				case AnalysisBar.CardinalPointEnum.MIDDLE_LEFT:
					return Position.DepthEnum.MIDDLE;
				case AnalysisBar.CardinalPointEnum.MIDDLE_RIGHT:
					return Position.DepthEnum.MIDDLE;

				case AnalysisBar.CardinalPointEnum.BOTTOM_CENTER:
					return Position.DepthEnum.BEHIND;
				case AnalysisBar.CardinalPointEnum.BOTTOM_LEFT:
					return Position.DepthEnum.BEHIND;
				case AnalysisBar.CardinalPointEnum.BOTTOM_RIGHT:
					return Position.DepthEnum.BEHIND;

				default:
					return Position.DepthEnum.MIDDLE;
			}
		}

		/// <summary>
		/// Metodo privato che si occupa di assegnare vincoli Tekla a una nodo Tekla a partire da un risultato
		/// </summary>
		private void AssignNodeRestraintToTeklaNode(AnalysisNode analysisNodeFromTekla, Node nodeFromModel) {

			//Seleziono tutti i possibili vincoli
			analysisNodeFromTekla.Support.Support[0] = (nodeFromModel.Supports[0] == (int)AnalysisSupport.SupportEnum.NO_CONNECTION) ? AnalysisSupport.SupportEnum.NO_CONNECTION : AnalysisSupport.SupportEnum.SUPPORTED_UNSPECIFIED;
			// Each of the six DOFs, indices 0 to 5 for Ux to Mz, becomes NO_CONNECTION when the
			// plugin node holds that value and SUPPORTED_UNSPECIFIED otherwise, so specific or
			// spring support types are not carried to Tekla. The caller must call Modify.
			analysisNodeFromTekla.Support.Support[1] = (nodeFromModel.Supports[1] == (int)AnalysisSupport.SupportEnum.NO_CONNECTION) ? AnalysisSupport.SupportEnum.NO_CONNECTION : AnalysisSupport.SupportEnum.SUPPORTED_UNSPECIFIED;
			analysisNodeFromTekla.Support.Support[2] = (nodeFromModel.Supports[2] == (int)AnalysisSupport.SupportEnum.NO_CONNECTION) ? AnalysisSupport.SupportEnum.NO_CONNECTION : AnalysisSupport.SupportEnum.SUPPORTED_UNSPECIFIED;
			analysisNodeFromTekla.Support.Support[3] = (nodeFromModel.Supports[3] == (int)AnalysisSupport.SupportEnum.NO_CONNECTION) ? AnalysisSupport.SupportEnum.NO_CONNECTION : AnalysisSupport.SupportEnum.SUPPORTED_UNSPECIFIED;
			analysisNodeFromTekla.Support.Support[4] = (nodeFromModel.Supports[4] == (int)AnalysisSupport.SupportEnum.NO_CONNECTION) ? AnalysisSupport.SupportEnum.NO_CONNECTION : AnalysisSupport.SupportEnum.SUPPORTED_UNSPECIFIED;
			analysisNodeFromTekla.Support.Support[5] = (nodeFromModel.Supports[5] == (int)AnalysisSupport.SupportEnum.NO_CONNECTION) ? AnalysisSupport.SupportEnum.NO_CONNECTION : AnalysisSupport.SupportEnum.SUPPORTED_UNSPECIFIED;
		}

		/// <summary>
		/// Metodo privato che si occupa di assegnare vincoli a un nodo a partire da un risultato di tekla
		/// </summary>
		private void AssignNodeRestraintToApplicationNode(Node nodeFromModel, AnalysisNode analysisNodeFromTekla) {
			// Supports keeps a two-state version per DOF, free or supported, which
			// AssignNodeRestraintToTeklaNode reads back.
			AnalysisSupport restraint = analysisNodeFromTekla.Support;

			List<int> supports = new List<int>();
			supports.Add((restraint.Support[0] == AnalysisSupport.SupportEnum.NO_CONNECTION) ? (int)AnalysisSupport.SupportEnum.NO_CONNECTION : (int)AnalysisSupport.SupportEnum.SUPPORTED_UNSPECIFIED);
			supports.Add((restraint.Support[1] == AnalysisSupport.SupportEnum.NO_CONNECTION) ? (int)AnalysisSupport.SupportEnum.NO_CONNECTION : (int)AnalysisSupport.SupportEnum.SUPPORTED_UNSPECIFIED);
			supports.Add((restraint.Support[2] == AnalysisSupport.SupportEnum.NO_CONNECTION) ? (int)AnalysisSupport.SupportEnum.NO_CONNECTION : (int)AnalysisSupport.SupportEnum.SUPPORTED_UNSPECIFIED);
			supports.Add((restraint.Support[3] == AnalysisSupport.SupportEnum.NO_CONNECTION) ? (int)AnalysisSupport.SupportEnum.NO_CONNECTION : (int)AnalysisSupport.SupportEnum.SUPPORTED_UNSPECIFIED);
			supports.Add((restraint.Support[4] == AnalysisSupport.SupportEnum.NO_CONNECTION) ? (int)AnalysisSupport.SupportEnum.NO_CONNECTION : (int)AnalysisSupport.SupportEnum.SUPPORTED_UNSPECIFIED);
			supports.Add((restraint.Support[5] == AnalysisSupport.SupportEnum.NO_CONNECTION) ? (int)AnalysisSupport.SupportEnum.NO_CONNECTION : (int)AnalysisSupport.SupportEnum.SUPPORTED_UNSPECIFIED);

			nodeFromModel.Supports = supports;

			// NodeSupports keeps the exact Tekla support type per DOF, in the same Ux to Mz order.
			nodeFromModel.NodeSupports = new NodeSupport();
			nodeFromModel.NodeSupports.TypeUx = restraint.Support[0];
			nodeFromModel.NodeSupports.TypeUy = restraint.Support[1];
			nodeFromModel.NodeSupports.TypeUz = restraint.Support[2];
			nodeFromModel.NodeSupports.TypeMx = restraint.Support[3];
			nodeFromModel.NodeSupports.TypeMy = restraint.Support[4];
			nodeFromModel.NodeSupports.TypeMz = restraint.Support[5];
		}

		/// <summary>
		/// Metodo privato che setta lo stato nuovo a un elemento di tekla
		/// </summary>
		private void SetStatusAttributeToNew(ModelObject modelObject) {
			// TSM writes the New status to its own attribute, and any other format writes to the
			// other status attribute.
			if (exportFormat == ExportFormatEnum.TSM) {
				modelObject.SetUserProperty("TS-ModeSt_status", STATUS_NEW);
			} else {
				modelObject.SetUserProperty("TS-MIDAS_status", STATUS_NEW);
			}
		}

		/// <summary>
		/// Metodo privato che setta il GUID esterno a un elemento di tekla
		/// </summary>
		private void SetGuidAttributeToNew(ModelObject modelObject, string externalGuid) {
			// Writes to the attribute named by ExternalGuidUDA, so that name must be set before
			// inserting under TSM.
			modelObject.SetUserProperty(this.ExternalGuidUDA, externalGuid);
		}

		/// <summary>
		/// Metodo privato che setta lo stato modificato a un elemento di tekla
		/// </summary>
		private void SetStatusAttributeToModified(ModelObject modelObject) {
			// Uses the same attribute choice as SetStatusAttributeToNew, with the Modified value.
			if (exportFormat == ExportFormatEnum.TSM) {
				modelObject.SetUserProperty("TS-ModeSt_status", STATUS_MODIFIED);
			} else {
				modelObject.SetUserProperty("TS-MIDAS_status", STATUS_MODIFIED);
			}
		}

		/// <summary>
		/// Metodo privato che setta lo stato eliminato a un elemento di tekla
		/// </summary>
		private void SetStatusAttributeToDeleted(ModelObject modelObject) {
			// Uses the same attribute choice, with the Deleted value.
			if (exportFormat == ExportFormatEnum.TSM) {
				modelObject.SetUserProperty("TS-ModeSt_status", STATUS_DELETED);
			} else {
				modelObject.SetUserProperty("TS-MIDAS_status", STATUS_DELETED);
			}
		}

		/// <summary>
		/// Metodo privato che pulisce le proprietà di aggiornamento degli elementi del modello di Tekla
		/// </summary>
		private void ClearStatusAttribute(List<ModelObject> modelObjects)
        {
            // Clears each object in list order, objects listed twice included.
            foreach (var modelObject in modelObjects)
            {
				ClearStatusAttribute(modelObject);
            }
		}

		/// <summary>
		/// Metodo privato che pulisce le proprietà di aggiornamento degli elementi del modello di Tekla
		/// </summary>
		private void ClearStatusAttribute(ModelObject modelObject)
		{
			// Writes an empty string to the attribute for the current format, so switching
			// exportFormat between marking and clearing leaves the other attribute set.
			if (exportFormat == ExportFormatEnum.TSM)
			{
				modelObject.SetUserProperty("TS-ModeSt_status", string.Empty);
			}
			else
			{
				modelObject.SetUserProperty("TS-MIDAS_status", string.Empty);
			}
		}

		#endregion
	}
}
