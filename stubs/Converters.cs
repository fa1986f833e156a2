// Stand-in for the option and output types of the SolidFramework PDF-to-Word engine.
namespace SolidFramework.Converters.Plumbing;

public enum WordDocumentType { Docx, Rtf }

public enum MarkupAnnotConversionType { None, Word }

public enum ReconstructionMode { Flowing, Continuous, Exact }

public enum HeaderAndFooterMode { Detect, Remove, Ignore }

public enum TextRecovery { Automatic, Always, Never }

public enum TextRecoveryEngine { Default, Alternative }
