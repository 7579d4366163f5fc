// SystemGlobal stands in namespace Utopia; its callers across 001 name it unqualified.
global using Utopia;
