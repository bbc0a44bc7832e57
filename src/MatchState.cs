/// <summary>
/// Internal states numbered one to three: has a symbol, has a match, or both.
/// </summary>
internal enum MatchState {
	HasSymbol = 1,
	HasMatch,
	HasSymbolAndMatch
}
