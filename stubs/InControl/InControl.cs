// Stands in for the InControl input package: only its namespace, which scripts import but do not use.
namespace InControl { }
