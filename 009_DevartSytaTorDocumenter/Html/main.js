// Plain page script of the written documentation: a section header folds its panel.
document.addEventListener("DOMContentLoaded", function () {
	var headings = document.querySelectorAll(".panel-heading");
	for (var i = 0; i < headings.length; i++) {
		headings[i].addEventListener("click", function () {
			var body = this.nextElementSibling;
			if (body) {
				body.classList.toggle("in");
			}
		});
	}
});
