// The preview's toggles: a toggled element reports its new state to the document
// (window.external.SetIncluded(id, checked)).
(function () {
	function onChange(e) {
		var input = e.target;
		if (input && input.type === "checkbox" && input.id && window.external && "SetIncluded" in window.external) {
			window.external.SetIncluded(input.id, input.checked);
		}
	}
	document.addEventListener("change", onChange, false);
})();
